/*
 * Shows a rate prompt: "rate" opens the store rating, records BWSettings.AppRated and closes, and
 * "close" just closes. The back key acts as close.
 */
using UnityEngine;

public class BWRateScene : CGCustomScene
{
	CGButton button_close;
	CGButton button_rate;

	public BWRateScene(GameObject AGameObject) : base(AGameObject)
	{
		GameObject background = gameObject.GetObj("background");
		button_close = background.GetObj("button_close").GetButtonBW();
		button_rate = background.GetObj("button_rate").GetButtonBW();
		loadScene();
	}

	void loadScene()
	{
		button_close.OnButtonTouchUp = new OnButtonTouch((button) =>
		{
			back();
			return true;
		});

		button_rate.OnButtonTouchUp = new OnButtonTouch((button) =>
		{
			CGShareUtils.rateApplication();
			// Once set, BWHomeScene.OnBackKeyPressed stops offering this prompt.
			BWSettings.AppRated = true;
			back();
			return true;
		});
	}

	public override bool OnBackKeyPressed()
	{
		button_close.clickButton();
		return true;
	}
}
