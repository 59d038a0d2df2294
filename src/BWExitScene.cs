/*
 * Shows a quit confirmation: "no" returns through the scene's back(), "yes" calls
 * Application.Quit, and the hardware back key acts as "no".
 */
using UnityEngine;

public class BWExitScene : CGCustomScene
{
	CGButton button_cancel;
	CGButton button_exit;

	public BWExitScene(GameObject AGameObject) : base(AGameObject)
	{
		GameObject background = gameObject.GetObj("background");
		button_cancel = background.GetButtonBW("button_no");
		button_exit = background.GetButtonBW("button_yes");
		loadScene();
	}

	void loadScene()
	{
		button_cancel.OnButtonTouchUp = new OnButtonTouch((button) =>
		{
			back();
			return true;
		});
		button_exit.OnButtonTouchUp = new OnButtonTouch((button) =>
		{
			Application.Quit();
			return true;
		});
	}

	public override bool OnBackKeyPressed()
	{
		// Routes the back key through the cancel button's own click handler, so both paths behave
		// the same.
		button_cancel.clickButton();
		return true;
	}
}
