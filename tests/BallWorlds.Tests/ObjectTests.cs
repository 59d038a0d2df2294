/*
 * Opens chosen levels directly and checks how level objects behave over simulated time: bomb
 * timers, triangle angles, the balls starter, gravity changers, the gravity planet, blast radius,
 * and metal that survives a blast. Open skips the menus by setting the static world and level
 * numbers and calling startGame. Obj and Has search the direct children of gameBoxScene by name.
 * Many tests Drag objects to known spots and then wait.
 */
using System.Globalization;
using System.Linq;
using UnityEngine;
using Xunit;

/// <summary>The objects of a level at work: bombs and timers, metal, triangles, balls starter, gravity.</summary>
public class ObjectTests
{
	// Opens a level as the levels screen does.
	static Game Open(int world, int level)
	{
		Game game = new Game();
		game.Start();
		game.Run("wait 3");
		// Both numbers are 0-based and are read by startGame, so they must be set before it is
		// called.
		BWGameScene.worldNumber = world;
		BWGameScene.levelNumber = level;
		BWActivity.activity.startGame();
		// One frame builds the level before the test looks at it.
		game.Run("wait 0.03");
		return game;
	}

	// The main object of the i-th object of that class in the game box.
	static GameObject Obj(Game game, string name, int i = 0)
	{
		// ElementAt throws if there are fewer than i + 1 objects of that name.
		return game.Children("gameBoxScene").Where(t => t.name == name).ElementAt(i).gameObject.GetObj("obj");
	}

	static bool Has(Game game, string name)
	{
		return game.Children("gameBoxScene").Any(t => t.name == name);
	}

	[Fact]
	public void TimersCountDownTurningRedThenBlowUp()
	{
		using (Game game = Open(0, 14))
		{
			Assert.Equal("40", game.Text("BWBoxBombTimer/textTimer"));
			game.Run("wait 31");
			// After 31 s the box timer, which started at 40, shows 9, and the ball timer shows 4,
			// so it started at 35.
			Assert.Equal("4", game.Text("BWBallBombTimer/textTimer"));
			Assert.Equal("9", game.Text("BWBoxBombTimer/textTimer"));
			// The ball timer turns red in its last seconds, while the box timer at 9 s is still
			// white.
			Assert.True(game.Find("BWBallBombTimer/textTimer").GetComponent<TextMesh>().color.g < 0.9f);
			Assert.Equal(Color.white, game.Find("BWBoxBombTimer/textTimer").GetComponent<TextMesh>().color);
			game.Run("wait 4.1");
			Assert.Null(game.Find("BWBallBombTimer"));
			// 40 − 35.1 leaves 4.9 s, which shows as 5, so the remaining seconds are rounded up.
			Assert.Equal("5", game.Text("BWBoxBombTimer/textTimer"));
			game.Run("wait 5");
			Assert.Null(game.Find("BWBoxBombTimer"));
			Assert.Empty(Player.errors);
		}
	}

	[Fact]
	public void TimersStandStillWhileAPopUpIsShown()
	{
		using (Game game = Open(0, 9))
		{
			game.Run("wait 5");
			// The help pop-up opened with the level holds the timer at 40 until it is closed.
			Assert.Equal("40", game.Text("BWBoxBombTimer/textTimer"));
			game.Run("tap helpScene/background/button_yes", "wait 5");
			Assert.Equal("35", game.Text("BWBoxBombTimer/textTimer"));
		}
	}

	[Fact]
	public void TrianglesStandAtTheirAnglesWithTheirShadows()
	{
		using (Game game = Open(0, 10))
		{
			Assert.Equal(90, game.Find("BWBoxTriangle/obj").transform.eulerAngles.z, 2);
			Assert.Equal(90, game.Find("BWBoxTriangle/shadow").transform.eulerAngles.z, 2);
			Assert.Equal(180, game.Find("BWBoxTriangleMetal/obj").transform.eulerAngles.z, 2);
			Assert.Empty(Player.errors);
		}
	}

	[Fact]
	public void BallsStarterHidesTheBallsShootsThemOutOneByOneThenGoesAndTheWallsHoldThem()
	{
		using (Game game = Open(0, 1))
		{
			Vector3 starter = game.Find("gameBoxScene").GetObj("BWBallsStarter").transform.position;
			GameObject[] balls = game.Children("gameBoxScene").Where(t => t.name == "BWBallStandart").Select(t => t.gameObject).ToArray();
			Assert.DoesNotContain(balls, b => b.activeSelf);
			bool[] shot = new bool[balls.Length];
			// Starts far enough back that the first shot passes the gap check.
			int last = -9;
			for (int frame = 0; frame < 60; frame++)
			{
				game.Run("wait 0.03");
				for (int i = 0; i < balls.Length; i++)
				{
					if (shot[i] || !balls[i].activeSelf) continue;
					shot[i] = true;
					// Shots are at least 4 frames of 0.03 s apart.
					Assert.True(frame - last >= 4, "one by one");
					last = frame;
					Assert.Equal(starter, balls[i].GetObj("obj").transform.position);
					Assert.Equal(37.5f, balls[i].GetObj("obj").rigidbody2D.velocity.magnitude, 1);
				}
			}
			Assert.All(shot, Assert.True);
			// The starter removes itself once every ball is out.
			Assert.False(Has(game, "BWBallsStarter"));
			game.Run("wait 1");
			// each at a side of the box, 4.6 less the radius 0.46, with nothing left of its velocity into the wall
			foreach (GameObject ball in balls.Select(b => b.GetObj("obj")))
			{
				Vector3 p = ball.transform.position;
				Vector2 v = ball.rigidbody2D.velocity;
				Assert.InRange(p.x, -4.15f, 4.15f);
				Assert.InRange(p.y, -4.15f, 4.15f);
				// A ball against a side wall must have no x velocity left, and one against the top
				// or bottom no y velocity.
				Assert.True(System.Math.Abs(p.x) > 4.13f && v.x == 0 || System.Math.Abs(p.y) > 4.13f && v.y == 0);
			}
			Assert.Empty(Player.errors);
		}
	}

	[Fact]
	public void GravityChangersSetFullHalfOrNoGravityByTheirAngleThenGo()
	{
		// Forest 9: full at 90 degrees, 12: 0.4 at 180, 13: none.
		float[][] cases = { new[] { 8, 0, 15.68f }, new[] { 11, -6.272f, 0 }, new[] { 12, 0, 0f } };
		foreach (float[] c in cases)
		{
			using (Game game = Open(0, (int)c[0]))
			{
				// Full gravity is 15.68 along y; 0.4 of it is 6.272, and at 180 degrees it points
				// along −x.
				Assert.Equal(c[1], Physics2D.gravity.x, 3);
				Assert.Equal(c[2], Physics2D.gravity.y, 3);
				// Each changer is gone once its gravity has been applied.
				Assert.DoesNotContain(game.Children("gameBoxScene"), t => t.name.StartsWith("BWGravityChanger"));
			}
		}
	}

	[Fact]
	public void GravityPlanetPullsABallInItsAtmosphere()
	{
		using (Game game = Open(4, 1))
		{
			game.Run("wait 2");
			Vector3 planet = Obj(game, "BWGravityPlanet").transform.position;
			// The atmosphere is three times the planet's scale.
			Assert.Equal(3, game.Find("atmosphere").transform.lossyScale.x / Obj(game, "BWGravityPlanet").transform.lossyScale.x, 3);
			GameObject inside = Obj(game, "BWBallStandart", 0), outside = Obj(game, "BWBallStandart", 1);
			// One ball is placed 2 units from the centre, outside the pull, and the other 1.1
			// units from it, inside.
			game.Drag(outside, new Vector3(planet.x + 2f, planet.y));
			game.Drag(inside, new Vector3(planet.x + 1.1f, planet.y));
			game.Run("wait 0.5");
			Assert.True(inside.rigidbody2D.velocity.x < 0, "pulled");
			Assert.True(inside.transform.position.x < planet.x + 1f, "pulled");
			// The ball outside the atmosphere stays where it was dropped.
			Assert.Equal(planet.x + 2f, outside.transform.position.x, 2);
			Assert.Empty(Player.errors);
		}
	}

	[Fact]
	public void ABlastSetsOffTheBombsInItsRadiusAfterTheirDelayAndPushesTheBallsThere()
	{
		// Ice 12: a ball bomb beside a box bomb timer (25 s); Metal 15: a ball bomb timer (35 s) beside a box bomb.
		foreach (int[] c in new[] { new[] { 1, 11, 25 }, new[] { 5, 14, 35 } })
		{
			using (Game game = Open(c[0], c[1]))
			{
				game.Run("wait 2");
				string ball = c[0] == 1 ? "BWBallBomb" : "BWBallBombTimer", box = c[0] == 1 ? "BWBoxBombTimer" : "BWBoxBomb";
				GameObject near = Obj(game, "BWBallStandart", 0), far = Obj(game, "BWBallStandart", 1);
				game.Drag(Obj(game, ball), new Vector3(-2.76f, 1.2f));
				game.Drag(near, new Vector3(-1.5f, 2f));
				game.Drag(far, new Vector3(-0.26f, 2f));
				// Time.time has already run since the start, so this waits until 3.2 s after the
				// timer's fuse on the game clock. The invariant culture keeps the decimal point
				// for the command parser.
				game.Run("wait " + (c[2] - Time.time + 3.2f).ToString(CultureInfo.InvariantCulture));
				string first = c[0] == 1 ? box : ball, second = c[0] == 1 ? ball : box;
				Assert.Null(game.Find(first));
				// The first bomb has blown up, and the one it set off is still within its delay.
				Assert.NotNull(game.Find(second));
				Assert.True(near.rigidbody2D.velocity.x > 5, "pushed away");
				// The near ball is pushed toward +x, and the far one lies outside the radius.
				Assert.True(far.rigidbody2D.velocity.magnitude < 0.1f, "out of the radius");
				game.Run("wait 0.5");
				Assert.Null(game.Find(second));
				Assert.Empty(Player.errors);
			}
		}
	}

	[Fact]
	public void MetalStaysInABlastWhereOtherBoxesGo()
	{
		// Ice 13: a triangle; Metal 9: a metal triangle; Water 10: a metal box; each beside a ball bomb timer.
		foreach (object[] c in new[] { new object[] { 1, 12, "BWBoxTriangle", false }, new object[] { 5, 8, "BWBoxTriangleMetal", true }, new object[] { 2, 9, "BWBoxMetal", true } })
		{
			using (Game game = Open((int)c[0], (int)c[1]))
			{
				game.Run("wait 2");
				game.Drag(Obj(game, "BWBallBombTimer"), new Vector3(2.76f, 1.2f));
				game.Run("wait 30");
				Assert.Null(game.Find("BWBallBombTimer"));
				// The last field says whether the box survives: false for the plain triangle, true
				// for both metal boxes.
				Assert.Equal(c[3], game.Find((string)c[2]) != null);
				Assert.Empty(Player.errors);
			}
		}
	}
}
