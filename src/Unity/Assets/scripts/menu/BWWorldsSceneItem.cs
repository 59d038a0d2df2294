/*
 * Holds the view of one world button. The open flag, set by BWWorldsScene, chooses between an open
 * view showing the world's star and level summaries and a locked view showing how many more stars
 * are needed.
 */
using UnityEngine;

public class BWWorldsSceneItem
{
	public bool open;
	public bool previousCompleted;
	public int worldNumber;

	GameObject levels_count_background;
	GameObject Text_levels_count;
	GameObject lock_icon;
	GameObject stars_background;
	GameObject text_star_count;
	GameObject world_name;
	GameObject stars_need_background;
	GameObject text_star_need_count;

	GameObject gameObject;

	public BWWorldsSceneItem(GameObject AGameObject)
	{
		gameObject = AGameObject;
		levels_count_background = gameObject.GetObj("levels_count_background");
		Text_levels_count = levels_count_background.GetObj("Text_levels_count");
		lock_icon = gameObject.GetObj("lock_icon");
		stars_background = gameObject.GetObj("stars_background");
		text_star_count = stars_background.GetObj("text_star_count");
		world_name = gameObject.GetObj("world_name");
		stars_need_background = gameObject.GetObj("stars_need_background");
		text_star_need_count = stars_need_background.GetObj("text_star_need_count");
	}

	public void SetImage(Sprite pSprite)
	{
		(gameObject.renderer as SpriteRenderer).sprite = pSprite;
	}

	public void SetWorldsName(string pName)
	{
		world_name.SetText(pName);
	}

	/// <summary>
	/// Passing true shows the lock and the stars-needed badge and hides the level and star counts.
	/// Passing false does the reverse.
	/// </summary>
	public void LockVisible(bool pVisible)
	{
		lock_icon.SetVisible(pVisible);
		levels_count_background.SetVisible(!pVisible);
		stars_background.SetVisible(!pVisible);
		stars_need_background.SetVisible(pVisible);
	}

	/// <summary>
	/// Requires open to be set first. For a locked world the badge shows the shortfall: needing 40
	/// with 25 collected shows 15.
	/// </summary>
	public void updateWorld(BWCustomWorld AWorld, int AAllStarsCount)
	{
		if (open)
		{
			text_star_count.SetText(AWorld.levels.getSummaryStarsText());
			Text_levels_count.SetText(AWorld.levels.getCompletedLevelsCountText());
			LockVisible(false);
		}
		else
		{
			text_star_need_count.SetText((AWorld.StarsNeedForOpen - AAllStarsCount).ToString());
			LockVisible(true);
		}

	}
}
