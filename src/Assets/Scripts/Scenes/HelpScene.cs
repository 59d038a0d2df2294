/*
 * Modal help panel. ShowMessage fills its text and image before showing it, and the yes button
 * hides it again through back(), so the panel always opens with the content passed in.
 */
using System;
using UnityEngine;

public class BWHelpScene : CGCustomScene
{
	private CGButton button_yes;
	private GameObject image;
	private GameObject text;

	public BWHelpScene(GameObject AGameObject) : base(AGameObject)
	{
		GameObject background = gameObject.GetObj("background");
		this.button_yes = background.GetObj("button_yes").GetButtonBW();
		this.text = background.GetObj("text");
		this.image = background.GetObj("image");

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

	public void ShowMessage(String AMessage, Sprite ASprite)
	{
		this.text.SetText(AMessage);
		this.image.SetSprite(ASprite);
		Show();
	}
}
