/*
 * Instruction panel closed by its yes button; the back key clicks that button and always reports
 * the key as handled.
 */
using UnityEngine;

public class BWHowToPlayScene : CGCustomScene
{
	private CGButton button_yes;

	public BWHowToPlayScene(GameObject AGameObject) : base(AGameObject)
	{
		this.button_yes = gameObject.GetObj("background").GetObj("button_yes").GetButtonBW();
		loadScene();
	}

	private void loadScene()
	{
		this.button_yes.OnButtonTouchUp = delegate(CGButton button)
		{
			back();
			return true;
		};
	}

	public override bool OnBackKeyPressed()
	{
		this.button_yes.clickButton();
		return true;
	}
}
