/*
 * Shows one button per world in a horizontal row, with each world's logo, name and lock state, and
 * the total star count. Tapping an open world records its index and opens the levels screen
 * through the menu. Lock states and counts are recomputed on every refresh from the total stars
 * across all worlds.
 */
using System;
using UnityEngine;
using System.Collections.Generic;
using AlleVik;

public class BWWorldsScene : CGCustomScene
{
	CGButton button_back;
	GameObject worldsContainer;
	GameObject text_star_count;
	List<BWWorldsSceneItem> buttons_worlds = new List<BWWorldsSceneItem>();
	WorldsList worlds;
	BWMenuScene menuScene;

	public BWWorldsScene(GameObject AGameObject, BWMenuScene AMenuScene)
		: base(AGameObject)
	{
		menuScene = AMenuScene;
		worlds = BWWorlds.worlds;
		button_back = gameObject.GetButtonBW("button_back");
		worldsContainer = gameObject.GetObj("WorldsContainer");
		text_star_count = gameObject.GetObj("Stars_all_background").GetObj("text_star_count");
		loadScene();
	}

	void loadScene()
	{
		button_back.OnButtonTouchUp = new OnButtonTouch((button) =>
		{
			menuScene.previousScreen();
			return true;
		});

		// Any placeholder children are removed first, and the container stays hidden while buttons
		// are added.
		worldsContainer.RemoveChildrens();

		worldsContainer.SetVisible(false);
		float nextPos = 0;
		for (int i = 0; i < worlds.Count; i++)
		{
			GameObject cloneWorldButton = CGGameObjects.CreatePrefabObject(R_Prefab.Screens_Menu_Worlds_Prefab_WorldItem, worldsContainer);
			cloneWorldButton.name = cloneWorldButton.name + i.ToString();

			CGRect rect = CGRectPool.obtain();
			// Each button is measured, moved so its left edge sits at nextPos, then measured again
			// to find the next slot. For example, bounds from -5 to 5 with nextPos 0 move by +5,
			// giving a next slot at 10 plus the gap.
			cloneWorldButton.BoundsRecursiveNotAlloc(rect);
			cloneWorldButton.transform.Translate(nextPos - rect.left, 0, 0);
			cloneWorldButton.BoundsRecursiveNotAlloc(rect);
			nextPos = rect.right + UnityEngine.Camera.main.SizeK(3f);
			CGRectPool.recycle(rect);

			CGButton newButton = cloneWorldButton.GetButtonBW();
			newButton.TagInt = i;

			BWWorldsSceneItem buttonData = new BWWorldsSceneItem(cloneWorldButton);
			buttonData.worldNumber = i;
			buttonData.SetImage(worlds[i].textures.world_logo_menu);
			// Spaces become line breaks, so multi-word names are shown on separate lines.
			string worldName = worlds[i].name.Replace(" ", Environment.NewLine);
			buttonData.SetWorldsName(worldName);

			newButton.OnButtonTouchUp = new OnButtonTouch((button) =>
			{
				// The item is looked up by TagInt in buttons_worlds, whose index matches the world
				// index because items are added in loop order.
				BWWorldsSceneItem buttonData2 = buttons_worlds[button.TagInt];
				if (buttonData2.open)
				{
					BWGameScene.worldNumber = buttonData.worldNumber;
					menuScene.runLevelsScene();
				}
				return true;
			});


			buttons_worlds.Add(buttonData);
		}

		worldsContainer.SetVisible(true);
	}


	public override void back()
	{
		base.back();
		Analytics.changeScreen(BWAnalyticsConsts.sceneWorldsScene);
	}

	public override void onUpdateScene()
	{
		base.onUpdateScene();

		int cStarsCount = worlds.GetStarsCount();
		for (int i = 0; i < buttons_worlds.Count; i++)
		{
			BWWorldsSceneItem button = buttons_worlds[i];
			// The first world is always open whatever its threshold.
			button.open = worlds[i].isOpen(cStarsCount);
			if (i == 0)
			{
				button.open = true;
			}
			button.updateWorld(worlds[i], cStarsCount);
		}

		// The total is shown against a fixed literal "270", not a computed maximum.
		text_star_count.SetText(cStarsCount + "/" + "270");
	}

	/// <summary>
	/// A purchase update just triggers a full refresh.
	/// </summary>
	public override void onUpdatePurchases (object pSkuList)
	{
		onUpdateScene();
	}

	public override bool OnBackKeyPressed()
	{
		button_back.clickButton();
		return true;
	}
}
