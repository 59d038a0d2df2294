/*
 * Drives the menus through the Game harness with text commands such as wait, tap and back. It
 * checks which scenes are shown, what is printed, which analytics events are logged, the audio
 * volume, and how saved scores unlock worlds and levels. Scores writes progress into the
 * preferences file before Start, so a test begins from known progress. Output captures the console
 * while commands run, so opened addresses can be asserted.
 */
using System;
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

public class MenuTests
{
	/// <summary>
	/// The Forest level ids in level order; Scores pairs the i-th time with forest[i], so it takes
	/// at most 15 times.
	/// </summary>
	static readonly string[] forest = { "Landenia03", "Landenia16", "Landenia48", "Landenia59", "Ixrilor00", "Alnomex013", "Alnomex02", "Alnomex036", "Alnomex14", "Alnomex16", "Alnomex18", "Alnomex19", "Alnomex21", "Plus36", "Plus38" };

	// Forest's scores as BWScores saves them: a time for each level given, the others left out.
	static void Scores(Game game, params int[] times)
	{
		// Each level is escaped JSON inside a JSON string, because the scores are stored as one
		// string value under "scores"; a time of 0 writes completed false.
		string levels = string.Join(",", times.Select((t, i) => "\\\"" + forest[i] + "\\\":{\\\"completed\\\":" + (t > 0 ? "true" : "false") + ",\\\"time\\\":" + t + "}"));
		// This overwrites the whole preferences file, so it must run before game.Start for the
		// game to load it.
		File.WriteAllText(game.prefs, "{\"scores\":\"{\\\"forest\\\":{\\\"puzzle\\\":{" + levels + "}}}\"}");
	}

	// What the commands print (opened addresses, plug-ins' messages).
	static string Output(Game game, params string[] commands)
	{
		TextWriter console = Console.Out;
		StringWriter output = new StringWriter();
		Console.SetOut(output);
		try { game.Run(commands); }
		finally { Console.SetOut(console); }
		return output.ToString();
	}

	static bool Shown(Game game, string path)
	{
		// An object that is hidden or destroyed is not found, so this returns false.
		return game.Find(path) != null;
	}

	[Fact]
	public void SettingsTurnTheMusicOffAndKeepIt()
	{
		using (Game game = new Game())
		{
			game.Start();
			game.Run("wait 3", "tap button_settings");
			Assert.True(Shown(game, "background_settings/button_info"));
			game.Run("tap button_music");
			Assert.Equal(0f, AudioListener.volume);
			Assert.True(Shown(game, "button_music_off_overlay"));
			// Restart keeps the preferences file, so the muted volume must come back from it.
			game.Restart();
			game.Run("wait 3");
			Assert.Equal(0f, AudioListener.volume);
			game.Run("tap button_settings", "tap button_music");
			// A second tap on button_music toggles the volume back to 1.
			Assert.Equal(1f, AudioListener.volume);
			Assert.False(Shown(game, "button_music_off_overlay"));
			game.Run("tap clear_image");
			Assert.False(Shown(game, "background_settings"));
			Assert.Empty(Player.errors);
		}
	}

	[Fact]
	public void ShareButtonsOpenTheirAddressesWithTheStoreLink()
	{
		using (Game game = new Game())
		{
			// The events are cleared first, so only the three share taps are counted below.
			Analytics.Reset();
			game.Start();
			game.Run("wait 3", "tap button_settings", "tap button_share");
			Assert.False(Shown(game, "background_settings"));
			foreach (string name in new[] { "twitter", "facebook", "google_plus" })
			{
				Assert.True(Shown(game, "background_share"));
				string output = Output(game, "tap button_share_" + name);
				Assert.Contains("Open URL: ", output);
				Assert.Contains("details?id=com.dorleto.ballworlds", output);
				Assert.False(Shown(game, "background_share"));
				// Reopens the share pop-up for the next button, since each tap closes it.
				game.Run("tap button_share");
			}
			// The events arrive in tap order.
			Assert.Equal(new[] { "Twitter", "Facebook", "GooglePlus" }, Analytics.gua.Events.Select(e => e.Action));
			Assert.All(Analytics.gua.Events, e => Assert.Equal("ShareButtonClick", e.Category));
			game.Run("tap clear_image");
			Assert.False(Shown(game, "background_share"));
		}
	}

	[Fact]
	public void InfoScreenOpensTheSiteAndCloses()
	{
		using (Game game = new Game())
		{
			game.Start();
			game.Run("wait 3", "tap button_settings", "tap button_info");
			Assert.False(Shown(game, "background_settings"));
			Assert.Contains("Open URL: http://www.dorleto.com", Output(game, "tap company"));
			game.Run("tap button_close");
			Assert.False(Shown(game, "infoScene/background"));
			game.Run("tap button_settings", "tap button_info", "back");
			// Back closes the info screen without going on to the quit prompt.
			Assert.False(Shown(game, "infoScene/background"));
			Assert.False(Shown(game, "exitScene/background"));
		}
	}

	[Fact]
	public void WorldsShowTheirStarsAndOnlyOpenOnesOpen()
	{
		using (Game game = new Game())
		{
			game.Start();
			game.Run("wait 3", "tap button_play");
			// 15 levels with 3 stars each give 45.
			Assert.Equal("0/45", game.Text("WorldItem0/text_star_count"));
			Assert.Equal("0/15", game.Text("WorldItem0/Text_levels_count"));
			Assert.False(Shown(game, "WorldItem0/lock_icon"));
			// The stars needed by worlds 1 to 5, in order.
			string[] need = { "30", "70", "110", "160", "200" };
			for (int i = 1; i < 6; i++)
			{
				Assert.True(Shown(game, "WorldItem" + i + "/lock_icon"));
				Assert.Equal(need[i - 1], game.Text("WorldItem" + i + "/text_star_need_count"));
			}
			game.Run("tap WorldItem1");
			// Tapping a locked world does not open its levels.
			Assert.Null(game.Find("LevelItem0"));
			game.Run("tap WorldItem0");
			Assert.Equal("Forest", game.Text("levelsScene/world_name"));
		}
	}

	[Fact]
	public void CompletingLevelOneOpensLevelTwo()
	{
		using (Game game = new Game())
		{
			game.Start();
			game.Run("wait 3", "tap button_play", "tap WorldItem0");
			float[] rows = game.Children("LevelsContainer").Select(t => t.position.y).ToArray();
			// The 15 levels are grouped by their y position into rows of 6, 5 and 4.
			Assert.Equal(new[] { 6, 5, 4 }, rows.GroupBy(y => y).Select(g => g.Count()));
			Assert.Equal("1", game.Text("LevelItem0/level_number"));
			// On a fresh start every level except the first is locked.
			Assert.Equal(14, Enumerable.Range(1, 14).Count(i => Shown(game, "LevelItem" + i + "/lock_icon")));
			game.Run("tap LevelItem1");
			// Tapping a locked level does not open the game screen.
			Assert.False(Shown(game, "levelNumText"));
			game.Run("tap LevelItem0", "tap howToPlayScene/background/button_yes", "tap gameScene/messageScene/background/button_yes", "wait 1");
			game.Solve();
			game.Run("wait 5", "tap finishScene/background/button_menu");
			// A quick solve earns 3 stars.
			Assert.True(Shown(game, "LevelItem0/stars/star_active3"));
			Assert.Equal("2", game.Text("LevelItem1/level_number"));
			Assert.True(Shown(game, "LevelItem2/lock_icon"));
			game.Run("tap LevelItem1");
			Assert.Equal("Level\n2/15", game.Text("levelNumText").Replace("\r", ""));
			Assert.Empty(Player.errors);
		}
	}

	[Fact]
	public void BackKeyGoesBackToHomeAndAsksToQuit()
	{
		using (Game game = new Game())
		{
			game.Start();
			game.Run("wait 3", "tap button_play", "tap WorldItem0", "back");
			Assert.True(Shown(game, "WorldItem0"));
			game.Run("back");
			Assert.True(Shown(game, "button_play"));
			game.Run("back");
			// With no world completed the rate prompt is skipped, and back goes straight to the
			// quit prompt.
			Assert.False(Shown(game, "rateScene/background"));
			Assert.True(Shown(game, "exitScene/button_no"));
			game.Run("tap button_no");
			Assert.False(Shown(game, "exitScene/background"));
			game.Run("back", "tap button_yes");
			Assert.True(Player.quitRequested);
		}
	}

	[Fact]
	public void RatePromptComesFirstOnceTheFirstWorldIsCompleted()
	{
		using (Game game = new Game())
		{
			// All 15 Forest levels are completed in 12 s each, which completes the first world.
			Scores(game, Enumerable.Repeat(12, 15).ToArray());
			game.Start();
			game.Run("wait 3", "back");
			Assert.True(Shown(game, "rateScene/button_rate"));
			Assert.False(Shown(game, "exitScene/background"));
			Assert.Contains("Open URL: https://play.google.com/store/apps/details?id=com.dorleto.ballworlds", Output(game, "tap button_rate"));
			Assert.True(Shown(game, "exitScene/button_yes"));
			// After a restart back goes straight to the quit prompt, so the rate prompt is shown
			// only once.
			game.Restart();
			game.Run("wait 3", "back");
			Assert.False(Shown(game, "rateScene/background"));
			Assert.True(Shown(game, "exitScene/button_yes"));
		}
	}

	[Fact]
	public void StarsOpenWorldsAndCompletedLevelsOpenTheNext()
	{
		using (Game game = new Game())
		{
			// level 3 completed alone in 12 s (3 stars), level 5 in 70 s (1 star), level 6 in 100 s (no star)
			Scores(game, 0, 0, 12, 0, 70, 100);
			game.Start();
			game.Run("wait 3", "tap button_play");
			// 3 + 1 + 0 = 4 stars, out of 6 worlds × 45 = 270.
			Assert.Equal("4/270", game.Text("worldsScene/Stars_all_background/text_star_count"));
			Assert.Equal("3/15", game.Text("WorldItem0/Text_levels_count"));
			// Ice needs 30 stars; with 4 earned, 26 remain.
			Assert.Equal("26", game.Text("WorldItem1/text_star_need_count"));
			game.Run("tap WorldItem0");
			bool[] open = Enumerable.Range(0, 8).Select(i => !Shown(game, "LevelItem" + i + "/lock_icon")).ToArray();
			// Level 1 is always open and level 2 is locked. Levels 3, 5 and 6 have saved times and
			// are open, and each of them opens the next. So level 4 opens, and the 100 s time on
			// level 6 still opens level 7, while level 8 stays locked.
			Assert.Equal(new[] { true, false, true, true, true, true, true, false }, open);
			Assert.True(Shown(game, "LevelItem2/star_active3"));
			Assert.True(Shown(game, "LevelItem4/star_active1"));
			Assert.False(Shown(game, "LevelItem4/star_active2"));
			Assert.True(Shown(game, "LevelItem5/stars"));
			Assert.False(Shown(game, "LevelItem5/star_active1"));
		}
		using (Game game = new Game())
		{
			// Ten levels at 3 stars each give exactly the 30 stars Ice needs.
			Scores(game, Enumerable.Repeat(12, 10).ToArray());
			game.Start();
			game.Run("wait 3", "tap button_play", "tap WorldItem1");
			Assert.Equal("Ice", game.Text("levelsScene/world_name"));
		}
	}

	[Fact]
	public void GooglePlayGamesButtons()
	{
		using (Game game = new Game())
		{
			GoogleGPGS.Reset();
			game.Start();
			// The sign-in button is visible before sign-in, then scaled to 0 once signed in.
			Assert.NotEqual(0f, game.Find("GooglePlayGames").transform.localScale.x);
			game.Run("wait 3");
			Assert.True(GoogleGPGS.Instance().IsUserLoggedIn());
			Assert.Equal(0f, game.Find("GooglePlayGames").transform.localScale.x);
			Assert.Contains("\"LoginInGameServices\":\"1\"", File.ReadAllText(game.prefs));
			// Reset signs out; tapping the achievements and leaderboard buttons signs in again and
			// shows each screen once.
			GoogleGPGS.Reset();
			game.Run("tap GooglePlayGamesAchievement", "tap GooglePlayGamesLeaderboard");
			Assert.True(GoogleGPGS.Instance().IsUserLoggedIn());
			Assert.Equal(1, GoogleGPGS.Instance().AchievementsShown);
			Assert.Equal(1, GoogleGPGS.Instance().LeaderboardsShown);
		}
	}
}
