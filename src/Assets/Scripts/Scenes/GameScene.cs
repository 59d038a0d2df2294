/*
 * Top-level controller for a play session. The constructor builds the box, pause, finish,
 * how-to-play, message and help scenes as children and looks up the side-panel texts; loadScene
 * then sizes a square centre area from the camera. StartGame picks the world by the static
 * worldNumber and loads the level at levelNumber. loadLevel resets the timer, opens intro or help
 * overlays and pushes the level into the box. Each frame, onUpdate forwards to the box, refits the
 * side bound objects and advances the timer only while play is running and no modal scene is
 * visible.
 */
using System;
using UnityEngine;
using Object = UnityEngine.Object;

public class BWGameScene : CGCustomScene
{
	private string analyticsName = BWAnalyticsConsts.sceneGameScene;
	/// <summary>
	/// Static zero-based index of the current level in world.levels. It is set by loadLevel(int)
	/// and read by the finish handling and the first-level checks.
	/// </summary>
	public static int levelNumber;
	public static int worldNumber = 0;
	public BWGameBoxScene gameBoxScene;
	public BWPauseScene pauseScene;
	public BWFinishScene finishScene;
	public BWHowToPlayScene howToPlayScene;
	public BWMessageScene messageScene;
	public BWHelpScene helpScene;
	private GameObject boundsLeftObj;
	private GameObject boundsRightObj;
	
	private GameObject LeftObjects;
	private GameObject RightObjects;
	
	private GameObject previewBackground;
	private GameObject levelNumBackground;
	private GameObject levelNumText;
	private CGButton button_pause;
	private GameObject textNext;
	private GameObject textFinish;
	
	private GameObject worldNameBackground;
	private GameObject worldNameText;
	
	private GameObject timeBackground;
	private GameObject timeText;
	private GameObject timeRecordBackground;
	private GameObject timeRecordText;

	private AudioSource sound_level_start;
	private AudioSource sound_level_end;

	private BWPuzzlePreview puzzlePreview;
	
	public BWCustomWorld world;
	
	private float timeLevel;
	/// <summary>
	/// Static flag set by onUpdate each frame; true only while the level timer is running.
	/// </summary>
	public static bool timerEnabled;
	/// <summary>
	/// Square centred in the camera view, with sides equal to the view height. The play box sits
	/// inside it and the side bounds lie outside it.
	/// </summary>
	public CGRect centerBounds = new CGRect();

	public BWGameScene(GameObject AGameObject) : base(AGameObject)
	{
		this.gameBoxScene = new BWGameBoxScene(gameObject.GetObj("gameBoxScene"), this);
		this.pauseScene = new BWPauseScene(gameObject.GetObj("pauseScene"), this);
		this.finishScene = new BWFinishScene(gameObject.GetObj("finishScene"), this);
		this.howToPlayScene = new BWHowToPlayScene(gameObject.GetObj("howToPlayScene"));
		this.messageScene = new BWMessageScene(gameObject.GetObj("messageScene"));
		this.helpScene = new BWHelpScene(gameObject.GetObj("helpScene"));
		
		GameObject gameScene = gameObject.GetObj("gameScene");
		boundsLeftObj = gameScene.GetObj("boundsLeft");
		// The auto-fit components are destroyed here, and onUpdate sets these objects' bounds
		// itself each frame.
		Object.Destroy(boundsLeftObj.GetComp<CGAutoFitObjectToBounds>());
		boundsRightObj = gameScene.GetObj("boundsRight");
		Object.Destroy(boundsRightObj.GetComp<CGAutoFitObjectToBounds>());

		LeftObjects = gameScene.GetObj("LeftObjects");
		RightObjects = gameScene.GetObj("RightObjects");
		
		previewBackground = LeftObjects.GetObj("previewBackground");
		levelNumBackground = LeftObjects.GetObj("levelNumBackground");
		levelNumText = levelNumBackground.GetObj("levelNumText");
		button_pause = LeftObjects.GetObj("button_pause").GetButtonBW();
		textNext = LeftObjects.GetObj("textNext");
		textFinish = LeftObjects.GetObj("textFinish");
		
		worldNameBackground = RightObjects.GetObj("worldNameBackground");
		worldNameText = worldNameBackground.GetObj("worldNameText");
		
		timeBackground = RightObjects.GetObj("timeBackground");
		timeText = timeBackground.GetObj("timeText");
		timeRecordBackground = RightObjects.GetObj("timeRecordBackground");
		timeRecordText = timeRecordBackground.GetObj("timeRecordText");
		
		sound_level_start = gameScene.GetObj("sound_level_start").GetComp<AudioSource>();
		sound_level_end = gameScene.GetObj("sound_level_end").GetComp<AudioSource>();

		loadScene();
	}

	public override bool OnBackKeyPressed()
	{
		// Children are asked in a fixed order, and || stops at the first one that handles the key.
		// If none does, the game pauses and the key counts as handled.
		bool result = base.OnBackKeyPressed();
		result = result || howToPlayScene.BackKeyPressed();
		result = result || messageScene.BackKeyPressed();
		result = result || helpScene.BackKeyPressed();
		result = result || pauseScene.BackKeyPressed();
		result = result || finishScene.BackKeyPressed();
		result = result || gameBoxScene.BackKeyPressed();
		if(!result)
		{
			this.gamePause();
			result = true;
		}
		return result;
	}

	/// <summary>
	/// The box scene is not counted. Any of these five overlays being visible stops the timer and
	/// blocks the pause button.
	/// </summary>
	private bool ModalSceneShowed()
	{
		bool result = false;
		result = result || this.howToPlayScene.Visible;
		result = result || this.messageScene.Visible;
		result = result || this.helpScene.Visible;
		result = result || this.pauseScene.Visible;
		result = result || this.finishScene.Visible;
		return result;
	}

	public void destroyScene()
	{}

	public void onUpdate(float pSecondsElapsed)
	{
		if(Input.GetKeyDown(KeyCode.Escape))
		{
			BackKeyPressed();
		}
		this.gameBoxScene.onUpdate(pSecondsElapsed);
		// One pooled rect is reused: the left bound covers the camera view up to the centre area's
		// left edge, and the right bound covers it from the centre area's right edge.
		CGRect rect = CGRectPool.obtain(Camera.main.GetBounds());
		rect.right = centerBounds.left;
		boundsLeftObj.SetBounds(rect);
		rect.set(Camera.main.GetBounds());
		rect.left = centerBounds.right;
		boundsRightObj.SetBounds(rect);
		CGRectPool.recycle(rect);
		// Time accumulates in seconds from pSecondsElapsed, and the text is rewritten only when
		// the formatted value changes.
		if(!this.gameBoxScene.isLevelFinished && !ModalSceneShowed())
		{
			timerEnabled = true;
			this.timeLevel += pSecondsElapsed;
			String text = CGStringUtils.getFormatTime(this.timeLevel);
			 
			if (text != timeText.GetText()) timeText.SetText(text);
		}
		else
		{
			timerEnabled = false;
		}
	}

	public void onFixedUpdate(float pSecondsElapsed)
	{
		this.gameBoxScene.onFixedUpdate(pSecondsElapsed);
	}

	public void ResetScene()
	{
		this.Visible = true;
		this.gameBoxScene.Visible = true;
		this.pauseScene.Visible = false;
		this.finishScene.Visible = false;
		this.messageScene.Visible = false;
		this.helpScene.Visible = false;
		this.howToPlayScene.Visible = false;
	}

	public void StartGame()
	{
		world = BWWorlds.worlds[worldNumber];
		ResetScene();
		setBackground();
		worldNameText.SetText(CGStringUtils.ReplaceToNewLine(world.name, " "));
		loadLevel(levelNumber);
	}

	private void loadScene()
	{
		ResetScene();
		// For example, a view 16 wide and 9 tall centred at 0 gives left -4.5 and right 4.5, a 9
		// by 9 square.
		centerBounds.set(Camera.main.GetBounds());
		centerBounds.left = centerBounds.centerX() - (centerBounds.height() / 2f);
		centerBounds.right = centerBounds.left + (centerBounds.height());
		
		CGRect bwBounds = CGRectPool.obtain(centerBounds);
		
		// Each side is pulled in by the same amount, about 3.96% of the height. For a height of 9
		// that is 0.35625, leaving a box about 8.29 square.
		float bwhDiff = bwBounds.height() * 0.039583333333333333333333333333333f;
		bwBounds.left += bwhDiff;
		bwBounds.top -= bwhDiff;
		bwBounds.right -= bwhDiff;
		bwBounds.bottom += bwhDiff;
		this.gameBoxScene.loadScene(bwBounds);
		
		CGRectPool.recycle(bwBounds);
		
		this.puzzlePreview = previewBackground.GetObj("preview_container").FindOrCreateComp<BWPuzzlePreview>();
		this.textNext.Destroy();
		this.textFinish.Destroy();
		this.button_pause.OnButtonTouchUp = delegate (CGButton button)
		{ 
			// A pause press is ignored after the level has finished or while an overlay is up.
			if(!this.gameBoxScene.isLevelFinished && !ModalSceneShowed()) 
			{
				gamePause();
			}
			return true;
		};
		AdmobAd.Instance().LoadInterstitialAd(true);
	}

	private void setBackground()
	{
		GameObject background = gameObject.GetObj("Layer_Background");
		background.RemoveChildrens();
		GameObject backPrefab = CGGameObjects.CreatePrefabObject(world.backgroundPrefab, background);
		// Stops with a UnityException when the world's background prefab yields no object.
		if(backPrefab == null) throw new UnityException("Не приcвоен фон мира");
	}

	private void gamePause()
	{
		// Once the level is finished, pausing is skipped, so Time.timeScale is not set to 0 behind
		// the finish panel.
		if(!this.gameBoxScene.isLevelFinished)
		{
			this.gameBoxScene.gamePause();
			this.pauseScene.Show();
			Analytics.changeScreen(BWAnalyticsConsts.scenePauseScene);
		}
	}

	public void gameUnPause()
	{
		this.gameBoxScene.gameUnPause();
		Analytics.changeScreen(analyticsName);
	}
	
	public void gameFinish()
	{
		sound_level_end.Stop();
		sound_level_end.Play();
		BWLevel level = world.levels.Get(levelNumber);
		// updateInterface sets the new time on the level before BWScores.save runs.
		this.finishScene.updateInterface(level, this.timeLevel);
		this.finishScene.Show();
		BWScores.save();
		Analytics.changeScreen(BWAnalyticsConsts.sceneFinishScene);
		if(level.isCompleted())
		{
			// Formats as two digits, so level index 4 is sent as "05".
			String lvNum = (levelNumber + 1).ToString("00");
			Analytics.gua.sendEventHit("Levels completed", world.saveName, lvNum, -1);
			Analytics.gua.sendEventHit("Levels time", world.saveName, ((int)(level.time)).ToString(), -1);
		}
		// Interstitials are considered only for completed levels from the third one onward (index
		// above 1). If no ad has been received, a load is requested instead.
		if(level.isCompleted() && levelNumber > 1) 
		{
			if(BWPlugins.IsAdReceived())
			{
				AdmobAd.Instance().ShowInterstitialAd();
			}
			else
			{
				AdmobAd.Instance().LoadInterstitialAd(true);
			}
		}
		BWWorlds.worlds.UpdateGoogleGames();
	}

	public void setLevelText(int pLevelNumber)
	{
		// For example, index 2 in a world of 20 levels gives the localized level word followed by
		// "3/20".
		String text = BWActivity.getStr(R_string.game_level) + " " + (pLevelNumber + 1).ToString() + "/" + world.levels.Count.ToString();
		text = CGStringUtils.ReplaceToNewLine(text, " ");
		this.levelNumText.SetText(text);
	}

	public void loadLevel(int index)
	{
		levelNumber = index;
		setLevelText(levelNumber);
		loadLevel(world.levels.Get(levelNumber));
		// The name is kept in the field so gameUnPause can report this screen again.
		analyticsName = BWAnalyticsConsts.sceneGameScene + " (" + world.saveName + ' ' + (index + 1) + ")";
		Analytics.changeScreen(analyticsName);
	}
	
	public void loadLevel(BWLevel pLevel)
	{
		// Resetting timeLevel here also restarts the clock for reload and nextLevel, which both
		// come through this method.
		timeLevel = 0;
		this.timeRecordBackground.SetVisible(pLevel.isCompleted());
		if(this.timeRecordBackground.isVisible())
		{
			this.timeRecordText.SetText(CGStringUtils.getFormatTime(pLevel.time));
		}
		this.timeText.SetText(CGStringUtils.getFormatTime(0));
		this.gameBoxScene.loadLevel(pLevel);
		sound_level_start.Stop();
		sound_level_start.Play();
		// How-to-play opens only on the first level of the first world. A world message longer
		// than one character and a level help text can also open on top, and each one reports its
		// own screen to analytics.
		if(BWWorlds.worlds[0] == this.world && levelNumber == 0) 
		{
			howToPlayScene.Show();
			Analytics.changeScreen(BWAnalyticsConsts.sceneHowToPlayScene);
		}
		if(this.world.firstLevelMessage.Length > 1 && levelNumber == 0)
		{
			this.messageScene.ShowMessage(this.world.firstLevelMessage);
			Analytics.changeScreen(BWAnalyticsConsts.sceneMessageScene);
		}
		String helpMsg = BWHelpSystem.getLevelHelpMessage(pLevel);
		Sprite spriteHelp = BWHelpSystem.getLevelHelpTexture(pLevel);
		if(helpMsg.Length > 0)
		{
			this.helpScene.ShowMessage(helpMsg, spriteHelp);
			Analytics.changeScreen(BWAnalyticsConsts.sceneHelpScene);
		}
	}

	public void updatePuzzlePreview(BWModel model)
	{
		this.puzzlePreview.updateFromModel(model, BWGameBoxScene.cellSize);
	}

	public void nextLevel()
	{
		// Clamped to the last index, so from the last level it reloads that same level; for
		// example, index 19 of 20 stays 19.
		loadLevel(System.Math.Min(levelNumber + 1, world.levels.Count - 1));
	}

	private void previousLevel()
	{
		loadLevel(System.Math.Max(levelNumber - 1, 0));
	}

	public void reload()
	{
		loadLevel(levelNumber);
	}

	public void backToMenu(bool AWorldComplete)
	{
		BWActivity.activity.backToMenu(AWorldComplete);
	}
}
