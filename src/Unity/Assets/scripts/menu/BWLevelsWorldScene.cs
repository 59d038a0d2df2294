/*
 * Lays out the level buttons of one world in three staggered rows and works out which levels are
 * unlocked. loadScene creates each button from a prefab, with TagInt as the level index and
 * UserData as a BWLevelsSceneItem. onUpdateScene walks the buttons in order and passes completion
 * forward to unlock the next level.
 */
using UnityEngine;
using System.Collections.Generic;
using AlleVik;

public class BWLevelsWorldScene : CGCustomScene
{
	public BWCustomWorld world;

	GameObject worldName;
	GameObject levelsContainer;

	List<CGButton> buttons = new List<CGButton>();

	public BWLevelsWorldScene(GameObject AGameObject, BWMenuScene AMenuScene) : base(AGameObject)
	{
		worldName = AGameObject.GetObj("world_name");
		levelsContainer = AGameObject.GetObj("LevelsContainer");
	}

	public void loadScene()
	{
		worldName.SetText(world.name);
		int levelsCount = world.levels.Count;

		// Rows hold 6, 5 and 4 buttons, so at most 15 levels get a button and any further levels
		// are not shown.
		int linesCount = 3;
		float borderSize = UnityEngine.Camera.main.SizeK(3f);
		int levelNumber = 0;

		for (int line = 0; line < linesCount; line++)
		{

			if (levelNumber >= levelsCount)
			{
				break;
			}

			int buttonsCount = 6;
			if (line == 1)
			{
				buttonsCount = 5;
			}
			else if (line == 2)
			{
				buttonsCount = 4;
			}

			for (int i = 0; i < buttonsCount; i++)
			{
				if (levelNumber >= levelsCount)
				{
					break;
				}
				GameObject cloneLevelButton = CGGameObjects.CreatePrefabObject(R_Prefab.Screens_Menu_Levels_Prefab_LevelItem, levelsContainer);
				cloneLevelButton.name = cloneLevelButton.name + levelNumber.ToString();
				CGButton newButton = cloneLevelButton.GetButtonBW();
				newButton.TagInt = levelNumber;
			
				BWLevelsSceneItem newButtonItem = new BWLevelsSceneItem( cloneLevelButton);
				newButtonItem.SetImage(world.textures.button_level);
				newButtonItem.SetLevelNumber(levelNumber);
				newButtonItem.level = world.levels.Get(levelNumber);
				newButton.UserData = newButtonItem;

				// The rect comes from a pool and is reused to measure the button and then hold its
				// position. It is returned to the pool further down.
				CGRect rect = CGRectPool.obtain();
				cloneLevelButton.BoundsRecursiveNotAlloc(rect);
				float width = rect.width();
				float height = rect.height();

				rect.Reset();
				// Rows are spaced by button size plus a border. Row 0 is shifted left half a cell
				// and row 2 right half a cell. For example, width 10 and border 2 give a 12-unit
				// cell, so the first buttons of rows 0, 1 and 2 sit at x -6, 0 and 6.
				rect.left = (width + borderSize) * i;
				rect.top = -(height + borderSize) * line;

				float shiftX = (width + borderSize) / 2f;
				if (line == 0)
				{
					rect.left -= shiftX;
				}
				else if (line == 2)
				{
					rect.left += shiftX;
				}

				cloneLevelButton.transform.localPosition = new Vector3(rect.left, rect.top, 0);

				newButton.OnButtonTouchUp = new OnButtonTouch((button) =>
				{
					BWLevelsSceneItem buttonData = (BWLevelsSceneItem)button.UserData;
					// Taps on locked levels are ignored. Open ones store the level index and start
					// the game.
					if (buttonData.open)
					{
						BWGameScene.levelNumber = button.TagInt;
						BWActivity.activity.startGame();
					}
					return true;
				});

				CGRectPool.recycle(rect);

				buttons.Add(newButton);
				levelNumber++;
			}
		}
	}

	public override void onUpdateScene()
	{
		base.onUpdateScene();

		// Starts true, so the first level is always open.
		bool cIsCompleted = true;
		for (int i = 0; i < buttons.Count; i++)
		{
			CGButton button = buttons[i];
			BWLevelsSceneItem buttonData = (BWLevelsSceneItem)button.UserData;

			// A level is open if it is completed or the level before it is. For example, with
			// level 0 done and level 1 not: level 0 is open, level 1 is open, and level 2 is
			// locked.
			buttonData.previousCompleted = cIsCompleted;
		
			buttonData.open = false;
			if (buttonData.level.isCompleted())
			{
				buttonData.open = true;
			}
			else if (buttonData.previousCompleted)
			{
				buttonData.open = true;
			}
			else
			{
				buttonData.open = false;
			}

			buttonData.UpdateFromLevel();

			cIsCompleted = buttonData.level != null ? buttonData.level.isCompleted() : true;
		}
	}
}
