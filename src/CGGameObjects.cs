/*
 * Loads a prefab from Resources, throws when the path gives none, then instantiates it, hands the
 * copy to SetOwner and puts the prefab's name and local transform onto the copy.
 */
using UnityEngine;

public static class CGGameObjects
{
	// создать объект из префаба внутри владельца
	public static GameObject CreatePrefabObject(string APath, GameObject AOwner)
	{
		GameObject prefab = Resources.Load<GameObject>(APath);
		if (prefab == null)
		{
			throw new UnityException("Не найден префаб = " + APath);
		}
		GameObject result = UnityEngine.Object.Instantiate(prefab) as GameObject;
		// Instantiate appends "(Clone)" to the copy's name, so the prefab's own name is put back.
		result.name = prefab.name;
		result.SetOwner(AOwner);
		// положение префаба - относительно владельца
		result.transform.localPosition = prefab.transform.localPosition;
		result.transform.localScale = prefab.transform.localScale;
		result.transform.localRotation = prefab.transform.localRotation;
		return result;
	}
}
