/*
 * Owns the whole main menu. It builds every sub-scene from named child objects, switches between
 * the home, worlds and levels screens, and keeps a stack of those screens for back navigation.
 * Overlay scenes (info, exit, rate, message) are exposed as fields so that the other screens can
 * show them. A static reference lets other classes reach the single instance, and onUpdate must be
 * called each frame for Escape handling and the home screen's polling.
 */
using System;
using UnityEngine;
using System.Collections.Generic;
using AlleVik;

public class BWMenuScene : CGCustomScene
{
	public static BWMenuScene menuScene;

	BWHomeScene homeScene;
	BWWorldsScene worldsScene;
	BWLevelsScene levelsScene;
	public BWInfoScene infoScene;
	public BWExitScene exitScene;
	public BWRateScene rateScene;
	public BWMessageScene messageScene;

	List<CGCustomScene> screenStack = new List<CGCustomScene>();
	CGCustomScene sceneForRun;
	CGCustomScene activeScene;

	public AudioClip music_menu;

	public BWMenuScene(GameObject AGameObject) : base(AGameObject)
	{
		// Set first so that code reached from the sub-scene constructors can already use the
		// static reference.
		menuScene = this;

		homeScene = new BWHomeScene(gameObject.GetObj("homeScene"), this);
		worldsScene = new BWWorldsScene(gameObject.GetObj("worldsScene"), this);
		levelsScene = new BWLevelsScene(gameObject.GetObj("levelsScene"), this);
		infoScene = new BWInfoScene(gameObject.GetObj("infoScene"));
		exitScene = new BWExitScene(gameObject.GetObj("exitScene"));
		rateScene = new BWRateScene(gameObject.GetObj("rateScene"));
		messageScene = new BWMessageScene(gameObject.GetObj("messageScene"));

		// Everything starts hidden, so that runHomeScene is the only thing making a screen
		// visible.
		homeScene.Visible = false;
		worldsScene.Visible = false;
		levelsScene.Visible = false;
		infoScene.Visible = false;
		exitScene.Visible = false;
		rateScene.Visible = false;
		messageScene.Visible = false;

		runHomeScene();
	}

	public void onAfterSplash()
	{
		homeScene.onAfterSplash();
		UpdateSound();
	}

	/// <summary>
	/// After a game ends: restarts music, steps back one screen when the world was completed, and
	/// refreshes the active screen so that new scores and locks show.
	/// </summary>
	public void backToMenu(bool AWorldComplete)
	{
		UpdateSound();
		if (AWorldComplete)
		{
			previousScreen();
		}
		activeScene.onUpdateScene();
	}

	void UpdateSound()
	{
		// Calling Stop before Play restarts the clip from the beginning, instead of leaving a
		// playing clip untouched.
		gameObject.GetComponent<AudioSource>().Stop();
		gameObject.GetComponent<AudioSource>().Play();
	}

	public override bool OnBackKeyPressed()
	{
		// The || chain stops at the first scene that reports the key as handled. Overlays are
		// asked before the screens beneath them, and home comes last.
		bool result = base.OnBackKeyPressed();
		result = result || rateScene.BackKeyPressed();
		result = result || exitScene.BackKeyPressed();
		result = result || infoScene.BackKeyPressed();
		result = result || messageScene.BackKeyPressed();
		result = result || levelsScene.BackKeyPressed();
		result = result || worldsScene.BackKeyPressed();
		result = result || homeScene.BackKeyPressed();

		return result;
	}


	/// <summary>
	/// Hides the current screen, refreshes the new one before showing it, and pushes it unless it
	/// is already in the stack, so revisiting a screen never duplicates an entry.
	/// </summary>
	void runSubScene(CGCustomScene newScene)
	{
		if (activeScene != null)
		{
			activeScene.Visible = false;
		}
		activeScene = newScene;
		newScene.onUpdateScene();
		newScene.Show();
		if (!screenStack.Contains(newScene))
		{
			screenStack.Add(newScene);
		}
	}
	public void runHomeScene()
	{
		runSubScene(homeScene);
		Analytics.changeScreen(BWAnalyticsConsts.sceneHomeScene);
	}
	public void runWorldsScene()
	{
		runSubScene(worldsScene);
		Analytics.changeScreen(BWAnalyticsConsts.sceneWorldsScene);
	}
	public void runLevelsScene()
	{
		runSubScene(levelsScene);
		Analytics.changeScreen(BWAnalyticsConsts.sceneLevelsScene);
	}
	/// <summary>
	/// Pops the top screen and reruns the new top. For example, [home, worlds, levels] becomes
	/// [home, worlds] with worlds shown. With a single entry it does nothing.
	/// </summary>
	public void previousScreen()
	{
		if (screenStack.Count > 1)
		{
			screenStack.RemoveAt(screenStack.Count - 1);
			CGCustomScene sceneForRun = screenStack[screenStack.Count - 1];
			runSubScene(sceneForRun);

			if (sceneForRun == homeScene)
			{
				Analytics.changeScreen(BWAnalyticsConsts.sceneHomeScene);
			}
			else if (sceneForRun == worldsScene)
			{
				Analytics.changeScreen(BWAnalyticsConsts.sceneWorldsScene);
			}
			else if (sceneForRun == levelsScene)
			{
				Analytics.changeScreen(BWAnalyticsConsts.sceneLevelsScene);
			}
		}
	}

	public override void onUpdateScene()
	{
		base.onUpdateScene();
		if (activeScene != null)
		{
			activeScene.onUpdateScene();
		}
	}

	public void onUpdate()
	{
		if (activeScene == homeScene)
		{
			homeScene.onUpdate();
		}


		// Escape is also what Unity reports for the Android back key.
		if (Input.GetKeyDown(KeyCode.Escape))
		{
			BackKeyPressed();
		}
	}
}
