using UnityEngine;

/// <summary>
/// Растягивает объект на видимую область камеры
/// </summary>
[AddComponentMenu("ZalvaZa/UI/AutoFitObjectToBounds")]
public class CGAutoFitObjectToBounds : CGMonoBehaviour
{
	public override void onLateUpdate()
	{
		base.onLateUpdate();
		gameObject.SetBounds(Camera.main.GetBounds());
	}
}
