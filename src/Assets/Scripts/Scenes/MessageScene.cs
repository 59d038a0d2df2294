/*
 * Modal text panel. ShowMessage sets the text and shows it, the yes button hides it through
 * back(), and the back key clicks that button and reports the key as handled.
 */
using System;
using UnityEngine;

public class BWMessageScene : CGCustomScene
{
	private CGButton button_yes;
	private GameObject text;

	public BWMessageScene(GameObject AGameObject) : base(AGameObject)
	{
		GameObject background = gameObject.GetObj("background");
		this.button_yes = background.GetObj("button_yes").GetButtonBW();
		this.text = background.GetObj("text");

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

	public void ShowMessage(String AMessage)
	{
		this.text.SetText(AMessage);
		Show();
	}

	public override bool OnBackKeyPressed()
	{
		button_yes.clickButton();
		return true;
	}
}
