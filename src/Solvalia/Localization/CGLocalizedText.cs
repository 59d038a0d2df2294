/*
 * Text mesh label whose text comes from the localization manager by constant name; ticking
 * updateDB in the inspector asks the manager to reload all strings on its next late update.
 */
using UnityEngine;
using System;

[Serializable]
[RequireComponent(typeof(TextMesh))]
[AddComponentMenu("SolvaliaGames/Localization/LocalizedText")]
[ExecuteInEditMode]
public class CGLocalizedText : MonoBehaviour 
{
	[SerializeField]
	public CGLocalizationManager manager;
	[SerializeField]
	private bool updateDB;
	
	public string LanguageConst = string.Empty;
	
	private void LateUpdate()
	{
		// Falls back to the static manager when none is assigned.
		if(manager == null)
		{
			manager = CGLocalizationManager.manager;
		}
		if(!updateDB)
		{
			return;
		}
		updateDB = false;
		manager.update = true;
	}
	// событие обновления
	public void onChange()
	{
		name = "Text_" + LanguageConst;
		SetText(gameObject,LanguageConst,manager);
	}

	public static void SetText(GameObject pObj,string pLanguageConst,CGLocalizationManager pManager)
	{
		// An empty constant or missing manager writes a fixed fallback text instead of throwing.
		if(pLanguageConst != string.Empty && pManager != null)
		{
			string res = CGStringUtils.ReplaceNewLine(pManager.GetString(pLanguageConst));
			pObj.SetText(res);
		}
		else
		{
			pObj.SetText("NOT FOUND IN LOCALIZATION");
		}
	}

	public static void SetText(GameObject pObj,string pLanguageConst)
	{
		SetText(pObj,pLanguageConst,CGLocalizationManager.manager);
	}
}
