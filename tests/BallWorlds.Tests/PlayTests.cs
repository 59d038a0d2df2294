/*
 * Plays Forest levels through the UI and checks the game screen, matching, finishing, pausing,
 * stars and rewards. Open seeds progress by giving the first levels a time, saving, and restarting
 * so the menus reload it. Place rebuilds the preview's pattern by matching each ball to a preview
 * target with the same sprite; a shift lets a test land just off the pattern. FramesToTheFirstToGo
 * counts frames until a matched ball vanishes, so the timing of two runs can be compared.
 */
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using Xunit;

public class PlayTests
{
	/// <summary>Starts the game with the first Forest levels completed in 20 s, opens Forest and runs the commands.</summary>
	static Game Open(int completed, params string[] commands)
	{
		Game game = new Game();
		game.Start();
		// Start must come first so the worlds exist; saving and then restarting makes the menus
		// show these times.
		for (int i = 0; i < completed; i++) BWWorlds.forest.levels.Get(i).setNewTime(20);
		BWScores.save();
		game.Restart();
		game.Run("wait 3", "tap button_play", "tap WorldItem0");
		game.Run(commands);
		return game;
	}

	static void ClosePopUps(Game game)
	{
		game.Run("tap howToPlayScene/background/button_yes", "tap gameScene/messageScene/background/button_yes", "wait 1.5");
	}

	static List<GameObject> Balls(Game game)
	{
		return game.Children("gameBoxScene").Where(t => t.name == "BWBallStandart").Select(t => t.gameObject.GetObj("obj")).ToList();
	}

	/// <summary>Drags the balls to the preview's pattern, the first one last, shifted by so many cells; it waits
	/// farther out meanwhile, so as not to cross the pattern.</summary>
	static void Place(Game game, float dx, float dy = 0)
	{
		// Each preview item's obj child is a target; the list is consumed as balls are matched.
		List<GameObject> targets = game.Children("preview_container").Select(t => t.gameObject.GetObj("obj")).ToList();
		List<GameObject> balls = Balls(game);
		// A cell is 0.92 units, so dx and dy count cells.
		Vector3 shift = new Vector3(dx, dy) * 0.92f, first = Vector3.zero;
		for (int i = 0; i < balls.Count; i++)
		{
			GameObject target = targets.Find(t => t.Sprite() == balls[i].Sprite());
			// Removing each used target keeps two balls with the same sprite from landing on one
			// spot.
			targets.Remove(target);
			Vector3 to = target.transform.localPosition;
			if (i == 0) first = to + shift;
			// The first ball waits three shifts out, so the pattern cannot complete while the
			// others are placed. With dx 1 it waits 2.76 off, then is dropped 0.92 off.
			game.Drag(balls[i], i == 0 ? to + shift * 3 : to);
		}
		game.Drag(balls[0], first);
	}

	/// <summary>The frames until the first of the matched balls goes: the delay, then the longest interval.</summary>
	static int FramesToTheFirstToGo(Game game)
	{
		int count = Balls(game).Count, frames = 0;
		// Capped at 100 frames; the loop stops as soon as any ball is no longer active.
		for (; frames < 100 && Balls(game).Count(b => b.activeInHierarchy) == count; frames++) game.Run("wait 0.03");
		return frames;
	}

	[Fact]
	public void GameScreenShowsTheLevelTheTimeAndThePopUps()
	{
		using (Game game = Open(7, "tap LevelItem0"))
		{
			Assert.Equal("Forest", game.Text("worldNameText"));
			// Seven levels done in 20 s give level 1 a record of 0:20.
			Assert.Equal("0:20", game.Text("timeRecordText"));
			Assert.Equal(3, game.Children("preview_container").Count);
			Assert.NotNull(game.Find("howToPlayScene"));
			game.Run("wait 2");
			// The clock does not run while the pop-ups are shown.
			Assert.Equal("0:00", game.Text("timeText"));
			game.Run("tap howToPlayScene/background/button_yes", "tap gameScene/messageScene/background/button_yes", "wait 2");
			Assert.Null(game.Find("howToPlayScene"));
			Assert.Null(game.Find("gameScene/messageScene"));
			Assert.Equal("0:02", game.Text("timeText"));
			// Back opens the pause screen, and from the menu index 7 opens level 8.
			game.Run("back", "tap button_menu", "tap LevelItem7");
			Assert.Equal("Level\n8/15", game.Text("levelNumText").Replace("\r", ""));
			Assert.StartsWith("A bomb with a timer", game.Text("helpScene/background/text"));
			Assert.NotNull(game.Find("helpScene/background/image").Sprite());
			game.Run("tap helpScene/background/button_yes");
			Assert.Null(game.Find("helpScene"));
			Assert.Empty(Player.errors);
		}
	}

	[Fact]
	public void BallsAreShotOutDraggedIntoThePatternAndVanish()
	{
		using (Game game = Open(1, "tap LevelItem1"))
		{
			List<GameObject> balls = Balls(game);
			Assert.All(balls, b => Assert.False(b.activeInHierarchy));
			game.Run("wait 1.5");
			Assert.All(balls, b => Assert.True(b.activeInHierarchy));
			game.Drag(balls[0], new Vector3(3, -3));
			Assert.True(((Vector2)(balls[0].transform.position - new Vector3(3, -3))).magnitude < 0.05f);
			// A shift of one whole cell leaves the pattern unmatched.
			Place(game, 1);
			game.Run("wait 1");
			Assert.All(balls, b => Assert.False(b.rigidbody2D.isKinematic));
			Vector3 off = balls[0].transform.position;
			game.Run(Game.Command("press", off + new Vector3(0.6f, 0)), Game.Command("move", off - new Vector3(0.92f, 0)), "wait 0.3");
			// Once matched, every ball becomes kinematic and gets a BWRotateObject360.
			Assert.All(balls, b => Assert.True(b.rigidbody2D.isKinematic && b.GetComponent<BWRotateObject360>() != null));
			Assert.DoesNotContain(game.Children("gameBoxScene"), t => t.name == "BWBoxStandart" && t.gameObject.activeSelf);
			Assert.Equal(2, game.Children("gameBoxScene").Count(t => t.name == "destroy"));
			game.Run("release");
			List<int> shown = new List<int>();
			for (int i = 0; i < 200 && game.Find("finishScene") == null; i++)
			{
				shown.Add(Balls(game).Count(b => b.activeInHierarchy));
				game.Run("wait 0.03");
			}
			// The balls vanish one at a time.
			Assert.Equal(new[] { 3, 2, 1, 0 }, shown.Distinct());
			Assert.Equal("#2", game.Text("textLevelNumber"));
			Assert.Empty(Player.errors);
		}
	}

	[Fact]
	public void FinishScreenShowsTheResultAndSavesItAtOnce()
	{
		using (Game game = Open(0, "tap LevelItem0"))
		{
			ClosePopUps(game);
			game.Solve();
			game.Run("back", "wait 5");
			// Back on the finish screen does not open the pause screen.
			Assert.Null(game.Find("pauseScene"));
			// The finish time is the clock's time with a fractional part added.
			Assert.StartsWith(game.Text("timeText") + ".", game.Text("textTime"));
			Assert.Equal(game.Text("textTime"), game.Text("textBestTime"));
			// The star times are 90, 60 and 30 s.
			Assert.Equal(new[] { "1:30", "1:00", "0:30" }, new[] { 1, 2, 3 }.Select(i => game.Text("stars/textTime" + i)));
			Assert.NotNull(game.Find("background/stars/star_active3"));
			Assert.NotNull(game.Find("BestData/stars/star_active3"));
			Assert.NotNull(game.Find("image_cup"));
			Assert.Contains("Landenia03", System.IO.File.ReadAllText(game.prefs));
		}
	}

	[Fact]
	public void FinishButtonsRetryGoOnAndReturnToTheMenu()
	{
		AdmobAd.Reset();
		using (Game game = Open(0, "tap LevelItem0"))
		{
			ClosePopUps(game);
			game.Solve();
			int first = FramesToTheFirstToGo(game);
			game.Run("wait 5", "tap button_retry");
			Assert.Null(game.Find("finishScene"));
			Assert.Equal("0:00", game.Text("timeText"));
			string best = game.Text("timeRecordText");
			ClosePopUps(game);
			game.Run("wait 2");
			game.Solve();
			// A retry replays the same vanishing timing, within 3 frames.
			Assert.InRange(FramesToTheFirstToGo(game), first - 3, first + 3);
			game.Run("wait 5");
			Assert.Null(game.Find("image_cup"));
			// The slower second run leaves the best time in place, so no cup is shown.
			Assert.StartsWith(best, game.Text("textBestTime"));
			game.Run("tap button_next");
			Assert.Equal("Level\n2/15", game.Text("levelNumText").Replace("\r", ""));
			game.Run("wait 1.5");
			Place(game, 0);
			game.Run("wait 5", "tap button_menu");
			Assert.Null(game.Find("gameScene"));
			Assert.NotNull(game.Find("LevelItem2/level_number"));
			// None of these finishes shows an interstitial.
			Assert.Equal(0, AdmobAd.Instance().InterstitialsShown);
			Assert.Empty(Player.errors);
		}
	}

	[Fact]
	public void ALevelFinishedPastItsOneStarTimeStaysUncompleted()
	{
		Analytics.Reset();
		using (Game game = Open(0, "tap LevelItem0"))
		{
			ClosePopUps(game);
			// Waits past the 90 s limit for one star.
			game.Run("wait 95");
			Place(game, 0);
			game.Run("wait 5");
			Assert.Null(game.Find("background/stars/star_active1"));
			Assert.Null(game.Find("button_next"));
			// background right 4.5, less 3% of the screen's height, less half the button
			Assert.Equal(3.7f, game.Find("finishScene/background/button_retry").transform.position.x, 3);
			// No "Levels completed" event is logged for a finish with no stars.
			Assert.DoesNotContain(Analytics.gua.Events, e => e.Category == "Levels completed");
			game.Run("tap button_menu");
			Assert.NotNull(game.Find("LevelItem1/lock_icon"));
			game.Run("tap LevelItem0");
			ClosePopUps(game);
			Place(game, 0);
			game.Run("wait 5");
			Assert.NotNull(game.Find("button_next"));
			// The quick second finish completes the level and logs the event.
			Assert.Contains(Analytics.gua.Events, e => e.Category == "Levels completed");
		}
	}

	[Fact]
	public void PauseStopsTheTimeUntilContinuedAndOffersRetryMenuAndHelp()
	{
		using (Game game = Open(1, "tap LevelItem1"))
		{
			game.Run("wait 1", "tap button_pause");
			string time = game.Text("timeText");
			Vector3 ball = Balls(game)[0].transform.position;
			game.Run("wait 2");
			Assert.Equal(time, game.Text("timeText"));
			Assert.Equal(ball, Balls(game)[0].transform.position);
			game.Run("tap button_info");
			Assert.NotNull(game.Find("howToPlayScene"));
			game.Run("tap howToPlayScene/background/button_yes", "tap button_unpause", "wait 1");
			Assert.Null(game.Find("pauseScene"));
			Assert.NotEqual(time, game.Text("timeText"));
			game.Run("back");
			Assert.NotNull(game.Find("pauseScene"));
			game.Run("tap button_retry", "wait 1");
			Assert.Null(game.Find("pauseScene"));
			Assert.Equal("0:01", game.Text("timeText"));
			game.Run("back", "tap button_menu");
			Assert.Null(game.Find("gameScene"));
			Assert.NotNull(game.Find("LevelItem1/level_number"));
			Assert.Empty(Player.errors);
		}
	}

	[Fact]
	public void CompletedWorldUnlocksItsAchievementAndAnAdIsShown()
	{
		GoogleGPGS.Reset();
		AdmobAd.Reset();
		using (Game game = Open(14, "tap LevelItem14"))
		{
			Assert.True(AdmobAd.Instance().InterstitialsLoaded > 0);
			// 14 levels at 20 s each give 42 stars.
			Assert.Equal(42, GoogleGPGS.Instance().Scores["LEADERBOARD_ID_STARS"]);
			Assert.Empty(GoogleGPGS.Instance().UnlockedAchievements);
			game.Run("wait 1.5");
			Place(game, 0);
			game.Run("wait 6");
			Assert.Equal(1, AdmobAd.Instance().InterstitialsShown);
			Assert.Equal(new[] { "ACHIEVEMENT_ID_FOREST" }, GoogleGPGS.Instance().UnlockedAchievements);
			// Completing the 15th level adds 3 stars for 45 and unlocks the Forest achievement.
			Assert.Equal(45, GoogleGPGS.Instance().Scores["LEADERBOARD_ID_STARS"]);
			game.Run("tap button_next");
			Assert.NotNull(game.Find("worldsScene/Stars_all_background/text_star_count"));
			Assert.Empty(Player.errors);
		}
	}

	[Fact]
	public void PatternMatchesOnlyWithinAQuarterCellEachWay()
	{
		using (Game game = Open(0, "tap LevelItem0"))
		{
			ClosePopUps(game);
			// 0.3 of a cell along either axis is outside the quarter-cell tolerance.
			Place(game, 0.3f);
			game.Run("wait 1");
			Assert.All(Balls(game), b => Assert.False(b.rigidbody2D.isKinematic));
			Place(game, 0, -0.3f);
			game.Run("wait 1");
			Assert.All(Balls(game), b => Assert.False(b.rigidbody2D.isKinematic));
			// 0.2 of a cell both ways is inside it, so the balls lock at once.
			Place(game, 0.2f, -0.2f);
			Assert.All(Balls(game), b => Assert.True(b.rigidbody2D.isKinematic));
		}
	}

	[Fact]
	public void StarsFollowTheStarTimesAndOnlyAFasterTimeIsARecord()
	{
		using (Game game = new Game())
		{
			game.Start();
			BWLevel level = BWWorlds.forest.levels.Get(0);
			// The limits 30, 60 and 90 count as inclusive: 30 s gives 3 stars, 30.5 gives 2, 61
			// gives 1, and 90.5 gives none.
			Assert.Equal(new[] { 3, 2, 2, 1, 1, 0 }, new[] { 30, 30.5f, 60, 61, 90, 90.5f }.Select(t => level.StarsCount(t)));
			Assert.Equal(0, level.StarsCount());
			// With no time yet, any time is a record.
			Assert.True(level.isRecord(100));
			level.setNewTime(70);
			Assert.Equal(1, level.StarsCount());
			Assert.False(level.isRecord(70));
			level.setNewTime(80);
			// A slower time does not replace the saved one.
			Assert.Equal(70, level.time);
			Assert.True(level.isRecord(69));
			level.setNewTime(20);
			Assert.Equal(3, level.StarsCount());
		}
	}
}
