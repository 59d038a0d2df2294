/*
 * Pause overlay whose four buttons call back into the game scene. Menu and Retry unpause the box
 * directly, so Time.timeScale returns to 1 before leaving or reloading. Unpause goes through
 * gameScene.gameUnPause, which also restores the game's analytics screen. The back key acts like
 * Unpause.
 */
using UnityEngine;

public class BWPauseScene : CGCustomScene
{
	private CGButton button_menu;
	private CGButton button_retry;
	private CGButton button_unpause;
	private CGButton button_info;
	private BWGameScene gameScene;

	public BWPauseScene(GameObject AGameObject, BWGameScene AGameScene) : base(AGameObject)
	{
		this.gameScene = AGameScene;
		GameObject background = this.gameObject.GetObj("background");
		this.button_menu = background.GetObj("button_menu").GetButtonBW();
		this.button_retry = background.GetObj("button_retry").GetButtonBW();
		this.button_unpause = background.GetObj("button_unpause").GetButtonBW();
		// Looked up on the scene root, not under background like the other buttons.
		this.button_info = gameObject.GetObj("button_info").GetButtonBW();

		loadScene();
	}

	private void loadScene()
	{
		this.button_menu.OnButtonTouchUp = delegate(CGButton button)
		{
			this.gameScene.gameBoxScene.gameUnPause();
			this.gameScene.backToMenu(false);
			return true;
		};
		this.button_retry.OnButtonTouchUp = delegate(CGButton button)
		{
			this.gameScene.gameBoxScene.gameUnPause();
			this.gameScene.reload();
			back();
			return true;
		};
		this.button_unpause.OnButtonTouchUp = delegate(CGButton button)
		{
			this.gameScene.gameUnPause();
			back();
			return true;
		};
		this.button_info.OnButtonTouchUp = delegate(CGButton button)
		{
			// Opens how-to-play on top without closing the pause panel.
			gameScene.howToPlayScene.Show();
			Analytics.changeScreen(BWAnalyticsConsts.sceneHowToPlayScene);
			return true;
		};
	}

	public override bool OnBackKeyPressed()
	{
		this.button_unpause.clickButton();
		return true;
	}
}
