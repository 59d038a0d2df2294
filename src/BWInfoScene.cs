/*
 * Shows an info panel with a close button that calls back() and a button that opens the site URL
 * from the string resource info_site_url. The back key acts as close.
 */
using UnityEngine;

public class BWInfoScene : CGCustomScene
{
	CGButton button_close;
	CGButton button_company;
	GameObject spaceMan;

	public BWInfoScene(GameObject AGameObject) : base(AGameObject)
	{
		GameObject background = gameObject.GetObj("background");
		button_close = background.GetButtonBW("button_close");
		button_company = background.GetButtonBW("company");
		loadScene();
	}

	void loadScene()
	{
		button_close.OnButtonTouchUp = new OnButtonTouch((button) =>
		{
			back();
			return true;
		});

		button_company.OnButtonTouchUp = new OnButtonTouch((button) =>
		{
			// The URL comes from the app's string resources, not from this class.
			CGShareUtils.openUrl(BWActivity.getStr(R_string.info_site_url));
			return true;
		});
	}

	public override bool OnBackKeyPressed()
	{
		button_close.clickButton();
		return true;
	}
}
