/*
 * Holds the view and state of one level button: its number, lock icon and up to three active
 * stars. The open flag is set by BWLevelsWorldScene before UpdateFromLevel reads it.
 */
using UnityEngine;

public class BWLevelsSceneItem

{
	public bool open;
	public bool previousCompleted;
	public BWLevel level;

	GameObject level_number;
	GameObject lock_icon;
	GameObject stars;

	GameObject star_active1;
	GameObject star_active2;
	GameObject star_active3;

	GameObject gameObject;

	public BWLevelsSceneItem(GameObject AGameObject)
	{
		gameObject = AGameObject;
		level_number = gameObject.GetObj("level_number");
		lock_icon = gameObject.GetObj("lock_icon");
		stars = gameObject.GetObj("stars");

		star_active1 = stars.GetObj("star_active1");
		star_active2 = stars.GetObj("star_active2");
		star_active3 = stars.GetObj("star_active3");
	}

	public void SetImage(Sprite pSprite)
	{
		(gameObject.renderer as SpriteRenderer).sprite = pSprite;
	}

	/// <summary>
	/// The displayed number is one-based: index 0 shows "1".
	/// </summary>
	public void SetLevelNumber(int ANumber)
	{
		level_number.SetText((ANumber + 1).ToString());
	}

	/// <summary>
	/// Requires level and open to be set first. The stars row appears only for completed levels,
	/// the lock replaces the number for locked levels, and active stars follow the count: for
	/// example, 2 shows the first two and hides the third.
	/// </summary>
	public void UpdateFromLevel()
	{
		stars.SetVisible(level.isCompleted());
		lock_icon.SetVisible(!open);
		level_number.SetVisible(open);

		int starsCount = level.StarsCount();

		star_active1.SetVisible(starsCount > 0);
		star_active2.SetVisible(starsCount > 1);
		star_active3.SetVisible(starsCount > 2);


		if (level.isCompleted())
		{
			// Completed levels get a yellow number, and all others white.
			level_number.SetTextColor256(255f, 255f, 0f);
		}
		else
		{
			level_number.SetTextColor256(255f, 255f, 255f);
		}
	}
}
