/*
 * Checks what survives between starts: finished levels, music, the rate prompt and sign-in. It
 * also checks the localized tables for each UI culture, the takeover of the old app's scores from
 * shared preferences, and a broken scores string. InCulture sets the UI culture, resets the
 * service stubs and runs the body, then restores the culture and clears shared preferences even on
 * failure. NextStart runs the game as a separate host process fed through standard input and
 * returns everything it printed.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Globalization;
using System.IO;
using System.Text.RegularExpressions;
using UnityEngine;
using Xunit;

public class ProgressTests
{
	[Fact]
	public void AFinishedLevelIsShownAfterANewStart()
	{
		InCulture("en-US", game =>
		{
			game.Run("wait 3", "tap button_play", "tap WorldItem0", "tap LevelItem0", "tap howToPlayScene/background/button_yes", "tap gameScene/messageScene/background/button_yes", "wait 1");
			game.Solve();
			game.Run("wait 5");
			// Counts the active star_ children on the finish screen.
			int stars = game.Children("finishScene/background/stars").FindAll(t => t.name.StartsWith("star_") && t.gameObject.activeInHierarchy).Count;
			game.Restart();
			game.Run("wait 3", "tap button_play");
			Assert.Equal(stars + "/270", game.Text("worldsScene/Stars_all_background/text_star_count"));
			Assert.Equal("1/15", game.Text("WorldItem0/Text_levels_count"));
			game.Run("tap WorldItem0");
			Assert.Null(game.Find("LevelItem1/lock_icon"));
			Assert.NotNull(game.Find("LevelItem2/lock_icon"));
		});
	}

	// The statics of BWSettings outlive a Restart: the next start runs as its own program, as the host.
	[Fact]
	public void MusicRatedAndSignedInAreKeptAcrossStarts()
	{
		InCulture("en-US", game =>
		{
			game.Run("wait 3", "tap button_settings", "tap button_music");
			Assert.Equal(0f, AudioListener.volume);
			// Puts the old app's scores into shared preferences.
			OldScores("{\"forest\":{\"puzzle\":{\"Landenia03\":{\"completed\":true}}}}");
			game.Restart();
			game.Run("wait 3", "back");
			Assert.Equal("Do you like Ball Worlds? Please rate the game!", game.Text("rateScene/background/Text_rate_message"));
			game.Run("tap button_rate");
			Assert.Contains("\"LoginInGameServices\":\"1\"", File.ReadAllText(game.prefs));
			// The malformed "tap" and "wait x" make the host print its command help, as the
			// assertion shows.
			string screen = NextStart("wait 3", "tap", "wait x", "back", "tap button_no", "tap button_settings");
			Assert.Contains("Commands: tap NAME", screen);
			Assert.DoesNotContain("Text_rate_message", screen);
			Assert.Contains("Text_app_quit_query", screen);
			// Only the text after the last "--" separator, the final screen, is checked for the
			// music overlay.
			Assert.Contains("button_music_off_overlay", screen.Substring(screen.LastIndexOf("--")));
			game.Run("tap button_no", "tap button_settings", "tap button_music");
			Assert.Equal(1f, AudioListener.volume);
		});
	}

	[Fact]
	public void TheSystemLanguageIsShownByEveryLocalizedText()
	{
		InCulture("ru-RU", game =>
		{
			Assert.Equal("Загрузка...", game.Text("Text_app_loading"));
			game.Run("wait 3", "back");
			Assert.Equal("Выйти из игры?", game.Text("Text_app_quit_query"));
			game.Run("tap button_no", "tap button_play", "tap WorldItem0", "tap LevelItem0");
			Assert.Equal("Перетаскивайте шары, чтобы собрать картинку из образца. Чем быстрее, тем больше звёзд.", Flat(game.Text("Text_howToPlay_Text")));
			game.Run("tap howToPlayScene/background/button_yes", "tap gameScene/messageScene/background/button_yes", "tap button_pause");
			Assert.Equal("Пауза", game.Text("Text_game_pause"));
			foreach (CGLocalizedText t in GameObject.Find("root").GetComponentsInChildren<CGLocalizedText>(true))
				Assert.Equal(Flat(CGLocalizationManager.manager.GetString(t.LanguageConst)), Flat(t.GetComponent<TextMesh>().text));
			Assert.Empty(Player.errors);
		});
	}

	// No saved scores: the old app's are taken over, with its uncompleted levels unlocked, and saved.
	[Fact]
	public void TheOldAppsScoresAreTakenOverOnceWhenNoneAreSaved()
	{
		InCulture("en-US", game =>
		{
			game.Run("wait 3", "tap button_play");
			Assert.Equal("0/270", game.Text("worldsScene/Stars_all_background/text_star_count"));
			Assert.DoesNotContain("scores", File.ReadAllText(game.prefs));
			OldScores("{\"forest\":{\"puzzle\":{\"Landenia16\":{\"completed\":true,\"time\":45}}},\"ice\":{}}");
			game.Restart();
			// The first restart takes over the old scores and saves them; after clearing shared
			// preferences, the second restart shows they now come from the saved preferences.
			AndroidJavaObject.sharedPreferences.Clear();
			game.Restart();
			game.Run("wait 3", "tap button_play");
			// Landenia16, the second level, done in 45 s gives 2 stars.
			Assert.Equal("2/270", game.Text("worldsScene/Stars_all_background/text_star_count"));
			Assert.Equal("15/15", game.Text("WorldItem0/Text_levels_count"));
			game.Run("tap WorldItem0");
			Assert.Null(game.Find("LevelItem14/lock_icon"));
			Assert.NotNull(game.Find("LevelItem1/stars/star_active2"));
			// Landenia03 is not in the old scores, so it has no star, yet every level is unlocked.
			Assert.Null(game.Find("LevelItem0/stars/star_active1"));
		});
	}

	// A scores string that is not JSON stops the start with the game's error, and is kept as it was.
	[Fact]
	public void ABrokenScoresStringIsReported()
	{
		// Passing prefs makes InCulture check afterwards that the file was left unchanged.
		InCulture("en-US", game => Assert.Contains(Player.errors, e => e.Message == "Не удалось загрузить достижения" && e.InnerException is FormatException), "{\"scores\":\"{broken\"}");
	}

	[Fact]
	public void EveryConstantIsInEachTableAndAMissingOneIsAnError()
	{
		foreach (string culture in new[] { "en-US", "ru-RU" })
			InCulture(culture, game =>
			{
				// Every public constant of R_string must resolve to text in this culture.
				foreach (var f in typeof(R_string).GetFields())
					Assert.NotEmpty(CGLocalizationManager.manager.GetString((string)f.GetValue(null)));
				UnityException e = Assert.Throws<UnityException>(() => CGLocalizationManager.manager.GetString("no_such"));
				Assert.Equal("Не найдена константа no_such в текущем языке", e.Message);
			});
	}

	// A system language without a table, or an unknown one, gives the first table (en).
	[Fact]
	public void AnUnknownSystemLanguageGivesTheFirstTable()
	{
		foreach (string culture in new[] { "fr-FR", "" })
			InCulture(culture, game => Assert.Equal("Loading...", game.Text("Text_app_loading")));
	}

	static string NextStart(params string[] commands)
	{
		ProcessStartInfo start = new ProcessStartInfo("dotnet", Path.Combine(AppContext.BaseDirectory, "host.dll")) { RedirectStandardInput = true, RedirectStandardOutput = true };
		using (Process host = Process.Start(start))
		{
			// The trailing quit lets the host exit, so ReadToEnd returns.
			host.StandardInput.Write(string.Join("\n", commands) + "\nquit\n");
			host.StandardInput.Close();
			string screen = host.StandardOutput.ReadToEnd();
			host.WaitForExit();
			return screen;
		}
	}

	static string Flat(string s)
	{
		// Literal backslash-n sequences and runs of whitespace become single spaces, so line
		// wrapping does not affect the comparison.
		return Regex.Replace(s.Replace("\\n", " "), @"\s+", " ").Trim();
	}

	static void OldScores(string json)
	{
		// The outer key names the preferences file and the inner key the stored value, both
		// "scores".
		AndroidJavaObject.sharedPreferences["scores"] = new Dictionary<string, string> { { "scores", json } };
	}

	/// <summary>Starts the game in this system language (and on these preferences), then puts the language and the old app back.</summary>
	static void InCulture(string name, Action<Game> body, string prefs = null)
	{
		CultureInfo old = CultureInfo.CurrentUICulture;
		CultureInfo.CurrentUICulture = new CultureInfo(name);
		GoogleGPGS.Reset();
		GoogleGPGSAgent.Reset();
		try
		{
			using (Game game = new Game())
			{
				// Written before Start so the game loads it.
				if (prefs != null) File.WriteAllText(game.prefs, prefs);
				game.Start();
				body(game);
				if (prefs != null) Assert.Equal(prefs, File.ReadAllText(game.prefs));
			}
		}
		finally
		{
			CultureInfo.CurrentUICulture = old;
			AndroidJavaObject.sharedPreferences.Clear();
		}
	}
}
