using UnityEngine;

public static class CGCameraExt
{
	// видимая область ортографической камеры
	public static CGRect GetBounds(this Camera pCamera)
	{
		CGRect lResult = new CGRect();
		float h = pCamera.orthographicSize;
		lResult.setEx(pCamera.transform.position.x, pCamera.transform.position.y, h * pCamera.aspect * 2, h * 2);
		return lResult;
	}

	// размер в процентах от высоты экрана
	public static float SizeK(this Camera pCamera, float AValue)
	{
		return pCamera.orthographicSize * 2 * AValue / 100f;
	}
}
