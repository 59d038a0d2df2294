/*
 * Drives the main menu home screen. It has two pop-up panels, settings and share, which are kept
 * mutually exclusive, plus a play button, sharing links, a music toggle and Google Play Games
 * buttons. Navigation goes through the owning BWMenuScene: play opens the worlds screen, info
 * shows the info overlay, and the back key chooses between the rate prompt and the exit prompt.
 * The menu scene calls onUpdate each frame while this screen is active, which hides the sign-in
 * button once a user is logged in.
 */
using UnityEngine;
using AlleVik;

public class BWHomeScene : CGCustomScene
{
	BWMenuScene menuScene;
	GameObject sprite_background_settings;
	GameObject sprite_background_share;
	CGButton button_settings;
	CGButton button_info;
	CGButton button_music;
	GameObject sprite_music_off_overlay;
	CGButton button_share;
	CGButton button_share_facebook;
	CGButton button_share_twitter;
	CGButton button_share_google_plus;
	CGButton button_play;
	GameObject GooglePlayGames;
	GameObject GooglePlayGamesAchievement;
	GameObject GooglePlayGamesLeaderboard;

	GameObject GameServicesOverlayApple;
	GameObject GameServicesOverlayGoogle;

	CGButton button_ad_appstore;
	CGButton button_ad_googleplay;

	public BWHomeScene(GameObject AGameObject, BWMenuScene AMenuScene) : base(AGameObject)
	{
		menuScene = AMenuScene;
		sprite_background_settings = gameObject.GetObj("background_settings");
		button_settings = gameObject.GetButtonBW("button_settings");
		// The info and music buttons live inside the settings panel, and the share targets live
		// inside the share panel, so hiding a panel hides its buttons too.
		button_info = sprite_background_settings.GetButtonBW("button_info");
		button_music = sprite_background_settings.GetButtonBW("button_music");
		sprite_music_off_overlay = button_music.GetObj("button_music_off_overlay");
		sprite_background_share = gameObject.GetObj("background_share");
		button_share = gameObject.GetButtonBW("button_share");
		button_share_facebook = sprite_background_share.GetButtonBW("button_share_facebook");
		button_share_twitter = sprite_background_share.GetButtonBW("button_share_twitter");
		button_share_google_plus = sprite_background_share.GetButtonBW("button_share_google_plus");
		button_play = gameObject.GetButtonBW("button_play");

		button_ad_appstore = gameObject.GetButtonBW("button_ad_appstore");
		button_ad_googleplay = gameObject.GetButtonBW("button_ad_googleplay");


		GooglePlayGames = gameObject.GetObj("GooglePlayGames");
		GooglePlayGamesAchievement = gameObject.GetObj("GooglePlayGamesAchievement");
		GooglePlayGamesLeaderboard = gameObject.GetObj("GooglePlayGamesLeaderboard");

		GameServicesOverlayApple = GooglePlayGames.GetObj("GameServicesOverlayApple");
		GameServicesOverlayGoogle = GooglePlayGames.GetObj("GameServicesOverlayGoogle");

		loadScene();
	}
	void loadScene()
	{
		// A full-screen "clear_image" button closes whichever panel is open when the user taps
		// outside it. It clicks the panel's own button so that the toggle logic stays in one
		// place.
		CGButton clearBackgroundButton = gameObject.GetButtonBW("clear_image");
		clearBackgroundButton.OnButtonTouchUp = new OnButtonTouch((button) =>
		{
			if (button_settings.Down)
			{
				button_settings.clickButton();
			}
			if (button_share.Down)
			{
				button_share.clickButton();
			}
			return true;
		});

		LoadButtonsLeft();
		LoadButtonsRight();
		LoadButtonsCenter();
	}
	/// <summary>
	/// Resets both panels directly, without going through their click handlers. It is used before
	/// leaving for another screen or service.
	/// </summary>
	void hideContextMenus()
	{
		button_settings.setDown(false);
		sprite_background_settings.SetVisible(false);
		button_share.setDown(false);
		sprite_background_share.SetVisible(false);
	}
	void LoadButtonsLeft()
	{
		sprite_background_settings.SetVisible(false);
		button_settings.OnButtonTouchUp = new OnButtonTouch((button) =>
		{
			// Opening settings first closes the share panel by clicking it, so at most one panel
			// is open at a time.
			if (button_share.getDown())
			{
				button_share.clickButton();
			}
			// The button's down state is the panel's open flag: each tap flips it and the panel's
			// visibility follows.
			button.setDown(!button.getDown());
			sprite_background_settings.SetVisible(button.Down);
			return true;
		});

		button_music.OnButtonTouchUp = new OnButtonTouch((button) =>
		{
			// The overlay is visible exactly when music is off. The call after this handler syncs
			// it with the stored setting at load time.
			BWSettings.PlayMusic = !BWSettings.PlayMusic;
			sprite_music_off_overlay.SetVisible(!BWSettings.PlayMusic);
			return true;
		});
		sprite_music_off_overlay.SetVisible(!BWSettings.PlayMusic);


		button_info.OnButtonTouchUp = new OnButtonTouch((button) =>
		{
			hideContextMenus();
			menuScene.infoScene.Show();
			Analytics.changeScreen(BWAnalyticsConsts.sceneInfoScene);
			return true;
		});

	}

	void LoadButtonsRight()
	{
		sprite_background_share.SetVisible(false);
		button_share.OnButtonTouchUp = new OnButtonTouch((button) =>
		{
			// Mirrors the settings handler: closes settings first, then toggles the share panel.
			if (button_settings.getDown())
			{
				button_settings.clickButton();
			}
			button.setDown(!button.getDown());
			sprite_background_share.SetVisible(button.getDown());
			return true;
		});

		button_share_twitter.OnButtonTouchUp = new OnButtonTouch((button) =>
		{
			hideContextMenus();
			CGShareUtils.shareTwitter(BWActivity.getStr(R_string.app_name));
			// Each share target logs an event with category "ShareButtonClick" and the service
			// name as the action.
			Analytics.gua.sendEventHit("ShareButtonClick", "Twitter", null, -1);
			return true;
		});
		button_share_facebook.OnButtonTouchUp = new OnButtonTouch((button) =>
		{
			hideContextMenus();
			CGShareUtils.shareFaceBook();
			Analytics.gua.sendEventHit("ShareButtonClick", "Facebook", null, -1);
			return true;
		});
		button_share_google_plus.OnButtonTouchUp = new OnButtonTouch((button) =>
		{
			hideContextMenus();
			CGShareUtils.shareGooglePlus();
			Analytics.gua.sendEventHit("ShareButtonClick", "GooglePlus", null, -1);
			return true;
		});
	}

	void LoadButtonsCenter()
	{
		button_play.OnButtonTouchUp = new OnButtonTouch((button) =>
		{
			hideContextMenus();
			menuScene.runWorldsScene();
			return true;
		});
		// Only the Google services overlay is shown on the sign-in button.
		GameServicesOverlayApple.SetVisible(false);
		GameServicesOverlayGoogle.SetVisible(true);

		GooglePlayGames.GetButtonBW().OnButtonTouchUp = new OnButtonTouch((button) =>
		{
			GoogleGPGS.Instance().Login();
			return true;
		});
		GooglePlayGamesAchievement.GetButtonBW().OnButtonTouchUp = new OnButtonTouch((button) =>
		{
			// Logs in first if needed, then asks for the achievements view. The leaderboard
			// handler below follows the same pattern.
			if (!GoogleGPGS.Instance().IsUserLoggedIn())
			{
				GoogleGPGS.Instance().Login();
			}
			GoogleGPGS.Instance().ShowAchievements();
			return true;
		});
		GooglePlayGamesLeaderboard.GetButtonBW().OnButtonTouchUp = new OnButtonTouch((button) =>
		{
			if (!GoogleGPGS.Instance().IsUserLoggedIn())
			{
				GoogleGPGS.Instance().Login();
			}
			GoogleGPGS.Instance().ShowAllLeaderboards();
			return true;
		});

		// Both store ad buttons are hidden on every load.
		button_ad_appstore.Visible = false;
		button_ad_googleplay.Visible = false;

	}

	/// <summary>
	/// Called once the splash screen is done, and starts a Games sign-in attempt without user
	/// action.
	/// </summary>
	public void onAfterSplash()
	{
		GoogleGPGS.Instance().Login();
	}

	public void onUpdate()
	{
		if (GoogleGPGS.Instance().IsUserLoggedIn())
		{

			// Scaling to zero hides the sign-in button while keeping its object active. Nothing
			// here scales it back up.
			GooglePlayGames.SetScale(0);
		}
	}

	public override bool OnBackKeyPressed()
	{
		// The rate prompt is offered only when every level of the first world is completed and the
		// app has not been rated. Otherwise the exit prompt opens. Either way the key counts as
		// handled.
		if (BWWorlds.worlds[0].levels.isAllCompleted() && !BWSettings.AppRated)
		{
			showRateScene();
			return true;
		}
		showExitScene();
		return true;
	}
	public void showRateScene()
	{
		menuScene.rateScene.Show();
		// The rate scene's BackHandler is set to open the exit prompt.
		menuScene.rateScene.BackHandler = pScene =>
		{
			showExitScene();
		};
		Analytics.changeScreen(BWAnalyticsConsts.sceneRateScene);
	}
	void showExitScene()
	{
		menuScene.exitScene.Show();
		Analytics.changeScreen(BWAnalyticsConsts.sceneExitScene);
	}
	public override void onUpdateScene()
	{
		base.onUpdateScene();
	}
}
