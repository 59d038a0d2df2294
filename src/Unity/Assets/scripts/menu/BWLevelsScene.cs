/*
 * Builds one level-grid screen per world by cloning a template layer, and shows only the grid for
 * the current world. The template is destroyed once every clone exists, so the grids live for as
 * long as the scene does, and each refresh updates the visible grid.
 */
using System;
using UnityEngine;
using System.Collections.Generic;
using AlleVik;

public class BWLevelsScene : CGCustomScene
{

	CGButton button_back;

	List<BWLevelsWorldScene> scenesWorlds = new List<BWLevelsWorldScene>();
	GameObject LevelsLayer;
	BWMenuScene menuScene;

	public BWLevelsScene(GameObject AGameObject, BWMenuScene AMenuScene) : base(AGameObject)
	{
		menuScene = AMenuScene;

		button_back = gameObject.GetButtonBW("button_back");
		LevelsLayer = gameObject.GetObj("LevelsLayer");
		loadScene();
	}
	void loadScene()
	{
		button_back.OnButtonTouchUp = new OnButtonTouch((button) =>
		{
			menuScene.previousScreen();
			return true;
		});

		for (int i = 0; i < BWWorlds.worlds.Count; i++)
		{
			// Each clone gets the world index as a name suffix so that the sibling objects can be
			// told apart.
			GameObject newScreenObj = LevelsLayer.Clone();
			newScreenObj.name = newScreenObj.name + i.ToString();
			BWLevelsWorldScene newScreen = new BWLevelsWorldScene(newScreenObj, menuScene);
			// world must be assigned before loadScene, which reads its name, levels and textures.
			newScreen.world = BWWorlds.worlds[i];
			newScreen.loadScene();
			newScreen.Hide();
			scenesWorlds.Add(newScreen);
		}
		// The template is removed after cloning, so loadScene must run only once.
		UnityEngine.Object.Destroy(LevelsLayer);

	}
	public override void onUpdateScene()
	{
		base.onUpdateScene();
		foreach (BWLevelsWorldScene scene in scenesWorlds)
		{
			// The current world is looked up on each refresh, so changing worlds only needs a
			// refresh of this scene.
			if (scene.world == BWWorlds.getCurrentWorld())
			{
				scene.Visible = true;
				scene.onUpdateScene();
			}
			else
			{
				scene.Visible = false;
			}
		}
	}
	public override bool OnBackKeyPressed()
	{
		button_back.clickButton();
		return true;
	}
}
