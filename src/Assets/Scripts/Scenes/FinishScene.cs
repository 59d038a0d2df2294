/*
 * Drives the level-finish panel. The constructor looks up its buttons, texts and star images by
 * child name, then wires the button handlers. Each time a level ends, updateInterface stores the
 * level and run time and records the new time on the level. It then refreshes the cup, the level
 * number, the animated current and best times, the two star rows and the button layout. The stored
 * lastLevel and worldComplete flags decide, when Next is pressed, whether the next level loads or
 * the game returns to the menu.
 */
using System;
using UnityEngine;

public class BWFinishScene : CGCustomScene
{
	private CGButton button_menu;
	private CGButton button_retry;
	private CGButton button_next;
	private GameObject image_cup;
	
	private GameObject textLevelNumber;
	private GameObject textTime;
	
	private GameObject star_active1;
	private GameObject star_active2;
	private GameObject star_active3;
	
	private GameObject textTime1;
	private GameObject textTime2;
	private GameObject textTime3;
	
	private GameObject best_star_active1;
	private GameObject best_star_active2;
	private GameObject best_star_active3;
	private GameObject textBestTime;
	
	private GameObject textToServer;
	private GameObject textFromServer;
	
	/// <summary>
	/// Set by updateInterface. True when the finished level is the last one in its level list,
	/// which makes Next return to the menu.
	/// </summary>
	private bool lastLevel;
	/// <summary>
	/// Computed after setNewTime, so it takes the level just finished into account; it is passed to
	/// backToMenu from the last level.
	/// </summary>
	private bool worldComplete;
	private BWLevel FLevel;
	private float FTime;
	public BWGameScene gameScene;

	public BWFinishScene(GameObject AGameObject, BWGameScene AGameScene) : base(AGameObject)
	{
		this.gameScene = AGameScene;
		GameObject background = this.gameObject.GetObj("background");
		this.button_menu = background.GetObj("button_menu").GetButtonBW();
		this.button_retry = background.GetObj("button_retry").GetButtonBW();
		this.button_next = background.GetObj("button_next").GetButtonBW();
		this.textLevelNumber = background.GetObj("image_ribbon").GetObj("textLevelNumber");
		this.textTime = background.GetObj("textTime");
		this.image_cup = background.GetObj("image_cup");
		GameObject stars = background.GetObj("stars");
		this.star_active1 = stars.GetObj("star_active1");
		this.star_active2 = stars.GetObj("star_active2");
		this.star_active3 = stars.GetObj("star_active3");
		this.textTime1 = stars.GetObj("textTime1");
		this.textTime2 = stars.GetObj("textTime2");
		this.textTime3 = stars.GetObj("textTime3");
		GameObject bestData = background.GetObj("BestData");
		stars = bestData.GetObj("stars");
		this.best_star_active1 = stars.GetObj("star_active1");
		this.best_star_active2 = stars.GetObj("star_active2");
		this.best_star_active3 = stars.GetObj("star_active3");
		this.textBestTime = bestData.GetObj("textBestTime");
		this.textToServer = background.GetObj("textToServer");
		this.textFromServer = background.GetObj("textFromServer");

		// The handlers are wired once here; later calls to updateInterface only change what is
		// shown.
		loadScene();
	}

	private void loadScene()
	{
		this.button_menu.OnButtonTouchUp = delegate (CGButton button) 
		{		
			gameScene.backToMenu(false);
			return true;
		};
		this.button_retry.OnButtonTouchUp = delegate (CGButton button) 
		{		
			// The level reloads first and back() then hides this panel; gameScene.reload also
			// resets the level timer to zero.
			gameScene.reload();
			back();
			return true;
		};
		this.button_next.OnButtonTouchUp = delegate (CGButton button) 
		{		
			// On the last level Next goes to the menu instead, passing whether every level in the
			// list is now completed.
			if(!lastLevel)
			{
				back();
				this.gameScene.nextLevel();
			}
			else
			{
				this.gameScene.backToMenu(this.worldComplete);
			}
			return true;
		};

		this.textToServer.Destroy();
		this.textFromServer.Destroy();
		
		// Only the colliders of the threshold texts are removed; the texts stay and are filled by
		// updateStars.
		UnityEngine.Object.Destroy(textTime1.collider2D);
		UnityEngine.Object.Destroy(textTime2.collider2D);
		UnityEngine.Object.Destroy(textTime3.collider2D);
	}

	private void updateStars()
	{
		// The best row uses the level's stored result through the parameterless StarsCount, and
		// the current row uses this run's time. Star N shows when the count exceeds N-1, so a
		// count of 2 shows stars one and two and hides three.
		int bestStars = FLevel.StarsCount();
		
		this.best_star_active1.SetVisible(bestStars > 0);
		this.best_star_active2.SetVisible(bestStars > 1);
		this.best_star_active3.SetVisible(bestStars > 2);

		int curStars = FLevel.StarsCount(FTime);

		this.textTime1.SetText(CGStringUtils.getFormatTime(FLevel.time1Star));
		this.textTime2.SetText(CGStringUtils.getFormatTime(FLevel.time2Star));
		this.textTime3.SetText(CGStringUtils.getFormatTime(FLevel.time3Star));
		this.star_active1.SetVisible(curStars > 0);
		this.star_active2.SetVisible(curStars > 1);
		this.star_active3.SetVisible(curStars > 2);
	}

	private void updateButtons()
	{
		// Next shows only once the level is completed. Retry is centred while Next is visible and
		// anchored right with offset 3 while it is hidden.
		this.button_next.Visible = FLevel.isCompleted();
		CGObjectAnchor anchor = button_retry.GetComponent<CGObjectAnchor>();
		if(this.FLevel.isCompleted())
		{
			anchor.horizontalAlign = CGObjectAnchor.HorizontalAlign.Center;
			anchor.offsetX = 0;
		}
		else
		{
			anchor.horizontalAlign = CGObjectAnchor.HorizontalAlign.Right;
			anchor.offsetX = 3f;
		}
	}

	public void updateInterface(BWLevel ALevel, float time)
	{
		// Number() is used as a zero-based index: it is compared with Count - 1 for the last level
		// and shown as Number() + 1, so index 0 displays as #1.
		this.lastLevel = (ALevel.Number() == ALevel.Levels.Count - 1);
		this.FLevel = ALevel;
		this.FTime = time;
		// isRecord is checked before setNewTime is called, so the cup reflects the level's state
		// before this run is stored.
		bool record = this.FLevel.isRecord(time);
		ALevel.setNewTime(time);
		this.worldComplete = ALevel.Levels.isAllCompleted();
		
		this.image_cup.SetVisible(record);
		this.textLevelNumber.SetText("#" + (ALevel.Number() + 1).ToString());
		// Any earlier CGTimeAnimator is removed before a fresh one is added, so repeated finishes
		// do not stack animators on the same text.
		this.textTime.RemoveComponents<CGTimeAnimator>();
		CGTimeAnimator animator = this.textTime.AddComponent<CGTimeAnimator>();
		animator.SetTime(time);
		this.textBestTime.RemoveComponents<CGTimeAnimator>();
		animator = this.textBestTime.AddComponent<CGTimeAnimator>();
		// ALevel.time is read after setNewTime has run with this run's time.
		animator.SetTime(ALevel.time);
		updateStars();
		updateButtons();
	}
}
