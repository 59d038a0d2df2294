using System;
using System.Collections.Generic;
using System.IO;
using UnityEngine;
using Xunit;

public class ComponentTests
{
	static void OpenLevel(Game game)
	{
		game.Start();
		game.Run("wait 3", "tap button_play", "tap WorldItem0", "tap LevelItem0");
	}

	static void Ready(Game game)
	{
		game.Run("tap howToPlayScene/background/button_yes", "tap gameScene/messageScene/background/button_yes", "wait 1");
	}

	static void Finish(Game game)
	{
		Ready(game);
		game.Solve();
		for (int i = 0; i < 50 && game.Find("finishScene") == null; i++) game.Run("wait 0.1");
	}

	/// <summary>What the game prints (logs, opened addresses) while the action runs.</summary>
	internal static string Printed(Action action)
	{
		TextWriter old = Console.Out;
		StringWriter w = new StringWriter();
		Console.SetOut(w);
		try { action(); }
		finally { Console.SetOut(old); }
		return w.ToString();
	}

	static AudioSource Source(Game game, string path)
	{
		return game.Find(path).GetComponent<AudioSource>();
	}

	[Fact]
	public void ClicksLevelSoundsAndMenuMusicPlay()
	{
		using (Game game = new Game())
		{
			game.Start();
			game.Run("wait 3", "tap button_play");
			AudioSource click = Assert.Single(game.Find("audio").GetComponents<AudioSource>());
			Assert.Equal("Sound_button_click", click.clip.name);
			Assert.True(click.isPlaying);
			game.Run("wait 0.3");
			Assert.Empty(game.Find("audio").GetComponents<AudioSource>());
			AudioSource music = Source(game, "menuScene");
			game.Run("tap WorldItem0", "tap LevelItem0");
			Assert.True(Source(game, "sound_level_start").isPlaying);
			music.Stop(); // as Unity stops it while the menu is hidden
			Finish(game);
			Assert.True(Source(game, "sound_level_end").isPlaying);
			game.Run("tap finishScene/background/button_menu");
			Assert.True(music.isPlaying);
		}
	}

	[Fact]
	public void HandFollowsThePointerAndFades()
	{
		using (Game game = new Game())
		{
			game.Start();
			game.Run("wait 3");
			SpriteRenderer hand = game.Find("hand").GetComponent<SpriteRenderer>();
			Assert.Equal(0f, hand.color.a);
			game.Run("press 3 2", "move 2 1");
			Assert.Equal(1f, hand.color.a);
			Assert.Equal(2.37f, hand.transform.position.x, 3);
			Assert.Equal(0.64f, hand.transform.position.y, 3);
			game.Run("release");
			Assert.InRange(hand.color.a, 0.1f, 0.9f);
			game.Run("wait 0.3");
			Assert.Equal(0f, hand.color.a);
		}
	}

	[Fact]
	public void MatchedBallsTurnOnceAndFinishTimesCountUp()
	{
		using (Game game = new Game())
		{
			OpenLevel(game);
			Ready(game);
			Dictionary<Transform, float> start = new Dictionary<Transform, float>();
			foreach (Transform item in game.Children("gameBoxScene"))
			{
				GameObject ball = item.gameObject.GetObjWithoutCheck("obj");
				if (ball != null) start[ball.transform] = ball.transform.rotation.eulerAngles.z;
			}
			Func<Transform, float> turned = b => (b.rotation.eulerAngles.z - start[b] + 360) % 360;
			game.Solve();
			List<Transform> balls = Player.SceneObjects(false).FindAll(g => g.GetComponent<BWRotateObject360>() != null).ConvertAll(g => g.transform);
			Assert.Equal(3, balls.Count);
			Assert.All(balls, b => Assert.InRange(turned(b), 1, 300));
			game.Run("wait 1.5");
			Assert.DoesNotContain(Player.SceneObjects(false), g => g.GetComponent<BWRotateObject360>() != null);
			Assert.All(balls, b => Assert.InRange((turned(b) + 3) % 360, 0, 6));
			for (int i = 0; i < 50 && game.Find("finishScene") == null; i++) game.Run("wait 0.1");
			string final = CGStringUtils.getFormatTimeMS(BWWorlds.getCurrentWorld().levels.Get(0).time);
			Assert.NotEqual(final, game.Text("textTime"));
			game.Run("wait 1.3");
			Assert.Equal(final, game.Text("textTime"));
			Assert.Equal(final, game.Text("textBestTime"));
			Assert.Null(game.Find("textTime").GetComponent<CGTimeAnimator>());
		}
	}

	[Fact]
	public void LongMessageWrapsToThePopupWidth()
	{
		using (Game game = new Game())
		{
			OpenLevel(game);
			string words = string.Join(" ", new string[40]).Replace(" ", "ball ") + "ball";
			game.Find("gameScene/messageScene/background/text").GetComponent<TextMesh>().text = words;
			game.Run("wait 0.1");
			string[] lines = game.Text("gameScene/messageScene/background/text").Split(Environment.NewLine);
			// popup 9 wide less 2 x 0.2 margins; a glyph is 0.1: 17 words of 5 a line
			Assert.Equal(3, lines.Length);
			Assert.All(lines, l => Assert.InRange(l.Length, 1, 86));
			Assert.Equal(words, string.Join("", lines).Trim());
		}
	}

	[Fact]
	public void RetryButtonKeepsToItsAnchor()
	{
		using (Game game = new Game())
		{
			OpenLevel(game);
			Finish(game);
			GameObject retry = game.Find("finishScene/background/button_retry");
			retry.SetPosition(2, -2.2f);
			game.Run("wait 0.1");
			Assert.Equal(0f, retry.transform.position.x, 3);
			Assert.Equal(-2.2f, retry.transform.position.y, 3);
		}
	}

	[Fact]
	public void ModelValidatorReportsWhatIsNotSetOutsidePlay()
	{
		using (Game game = new Game())
		{
			game.Start();
			Assert.Null(game.Find("root").GetComponent<CGModelValidator>());
			Application.isPlaying = false;
			try
			{
				game.Restart();
				Assert.DoesNotContain("Не задан", Printed(() => game.Run("wait 0.1")));
				TextMesh title = game.Find("Text_app_name").GetComponent<TextMesh>();
				title.font = null;
				title.gameObject.renderer.sharedMaterial = null;
				game.Find("button_play").GetComponent<SpriteRenderer>().sprite = null;
				Source(game, "menuScene").clip = null;
				string log = Printed(() => game.Run("wait 0.1"));
				Assert.Contains("шрифт у TextMesh объекта [Text_app_name]", log);
				Assert.Contains("материал у MeshRenderer объекта [Text_app_name]", log);
				Assert.Contains("спрайт у SpriteRenderer объекта [button_play]", log);
				Assert.Contains("AudioClip у AudioSource объекта [menuScene]", log);
			}
			finally
			{
				Application.isPlaying = true;
			}
		}
	}

	[Fact]
	public void LevelObjectsLoadOntoTheBoxAndSaveBackToTheFile()
	{
		using (Game game = new Game())
		{
			OpenLevel(game);
			BWLevel level = BWWorlds.getCurrentWorld().levels.Get(0);
			Assert.False(level.loaded());
			Assert.Null(level.levelData);
			BWGameScene scene = (BWGameScene)typeof(BWActivity).GetField("gameScene", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance).GetValue(BWActivity.activity);
			BWModel model = scene.gameBoxScene.model;
			// file (400, 400) on the box -4.6..4.6, y downward
			Assert.Equal(-0.92f, model.balls[0].objMain.transform.position.x, 2);
			Assert.Equal(0.92f, model.balls[0].objMain.transform.position.y, 2);
			JSONNode saved = new JSONClass();
			model.SaveToNode(saved, scene.gameBoxScene.boundsBox);
			level.loadResource();
			level.loadResource();
			level.unloadResource();
			Assert.True(level.loaded());
			JSONNode file = level.levelData;
			Assert.Equal(2, saved.Count); // the lists that hold objects
			foreach (string list in new[] { "initializers", "balls" })
			{
				for (int i = 0; i < file[list].Count; i++)
				{
					Assert.Equal(file[list][i].Count, saved[list][i].Count);
					Assert.Equal(file[list][i]["x"].AsFloat, saved[list][i].readFloat("x"), 2);
					Assert.Equal(file[list][i]["y"].AsFloat, saved[list][i].readFloat("y"), 2);
				}
			}
			level.unloadResource();
			Assert.False(level.loaded());
			Assert.Null(level.levelData);
			level.loadResource();
			level.loadResource();
			level.unloadResource(true);
			Assert.False(level.loaded());
			Assert.Null(level.levelData);
		}
	}
}
