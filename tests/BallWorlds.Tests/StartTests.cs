/*
 * Drives the game through the Game harness: one test opens from the splash into the worlds screen,
 * the other loads every level of every world into a model and checks it.
 */
using UnityEngine;
using Xunit;

public class StartTests
{
	[Fact]
	public void SplashClosesIntoHomeAndPlayOpensTheWorlds()
	{
		using (Game game = new Game())
		{
			game.Start();
			Assert.NotNull(game.Find("splashScene"));
			game.Run("wait 3");
			Assert.Null(game.Find("splashScene"));
			Assert.NotNull(game.Find("homeScene/button_play"));
			game.Run("tap button_play");
			Assert.Equal("0/270", game.Text("worldsScene/Stars_all_background/text_star_count"));
			Assert.Equal("Forest", game.Text("WorldItem0/world_name"));
			Assert.Empty(Player.errors);
		}
	}

	[Fact]
	public void EveryLevelOfEveryWorldLoadsWithAllItsObjects()
	{
		using (Game game = new Game())
		{
			game.Start();
			// The loop steps the static world index itself, so getCurrentWorld follows it.
			for (BWGameScene.worldNumber = 0; BWGameScene.worldNumber < BWWorlds.worlds.Count; BWGameScene.worldNumber++)
			{
				BWLevels levels = BWWorlds.getCurrentWorld().levels;
				Assert.Equal(15, levels.Count);
				for (int i = 0; i < levels.Count; i++)
				{
					BWLevel level = levels.Get(i);
					level.loadResource();
					BWModel model = new BWModel();
					model.LoadFromNode(level.levelData, new CGRect());
					int inFile = 0;
					foreach (string list in new[] { "initializers", "modifiers", "statics", "boxes", "balls" })
					{
						// A list missing from the level data counts as zero.
						inFile += level.levelData[list] == null ? 0 : level.levelData[list].Count;
					}
					Assert.Equal(inFile, model.initializers.Count + model.modifiers.Count + model.statics.Count + model.boxes.Count + model.balls.Count);
					// Balls flagged notCheckInPuzzle are excluded, and at least three others must
					// remain.
					Assert.True(model.balls.FindAll(b => !((BWCustomBall)b).notCheckInPuzzle).Count >= 3, level.path);
					// Star times must strictly fall, so 60, 45, 30 passes but 60, 60, 30 fails.
					Assert.True(level.time1Star > level.time2Star && level.time2Star > level.time3Star, level.path);
					level.unloadResource();
				}
			}
			// The index is static, so it is reset to world 0 for the tests that follow.
			BWGameScene.worldNumber = 0;
		}
	}
}
