/*
 * Checks the static helpers against hand-worked values: geometry and maths, time and colour
 * formatting, screen scaling, game-object lookup and measuring, and sharing. The first two tests
 * call pure functions directly. The last two start a Game first, because lookup needs the home
 * scene built and the share calls are checked through the address they print.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using Xunit;

public class HelperTests
{
	[Fact]
	public void GeomAndMathGiveDistancesAnglesAndOffsets()
	{
		// A 3-4-5 triangle: from (1,1) to (4,5) the legs are 3 and 4, so the distance is 5.
		Assert.Equal(5f, CGGeom.P2DDistance(new Vector2(1, 1), new Vector2(4, 5)), 4);
		// Straight down gives 1.5π rather than -π/2, so the angle comes back in the 0..2π range.
		Assert.Equal(1.5f * (float)Math.PI, CGGeom.P2DAtan(new Vector2(0, -2)), 4);
		Vector2 p;
		// 90 degrees points along +y, so an offset of 2 from (1,1) lands on (1,3).
		CGGeom.P2DOffsetDeg(new Vector2(1, 1), 2, 90, out p);
		Assert.Equal(1f, p.x, 4);
		Assert.Equal(3f, p.y, 4);
		Assert.Equal((float)Math.PI, CGMath.DegToRad(180), 5);
		Assert.Equal(90f, CGMath.RadToDeg((float)Math.PI / 2), 4);
		// EqualsF accepts a difference of 0.005 but not one of 0.02.
		Assert.True(CGMath.EqualsF(1f, 1.005f));
		Assert.False(CGMath.EqualsF(1f, 1.02f));
		// A quarter of the way from 10 to 20 is 10 + 0.25 × 10 = 12.5.
		Assert.Equal(12.5f, CGMath.PercentVal(10, 20, 0.25f));
		Assert.Equal(-2f, CGMath.V2Offset(2, (float)Math.PI).x, 4);
	}

	[Fact]
	public void StringsColoursAndScalesGiveTheirResults()
	{
		// 125.9 s shows as 2:05, so the fraction of a second is dropped rather than rounded up.
		Assert.Equal("2:05", CGStringUtils.getFormatTime(125.9f));
		Assert.Equal("1:05.250", CGStringUtils.getFormatTimeMS(65.25f));
		Assert.Equal("0:00.050", CGStringUtils.getFormatTimeMS(0.05f));
		// At millisecond precision 59.9996 s rounds to a whole minute, and the carry reaches the
		// minutes instead of showing 0:60.000.
		Assert.Equal("1:00.000", CGStringUtils.getFormatTimeMS(59.9996f));
		// The two characters backslash and n become the platform newline.
		Assert.Equal("a" + Environment.NewLine + "b", "a\\nb".ReplaceNewLine());
		Assert.True(CGStringUtils.containsInArrayStartsWith(new List<string> { "x", "Worlds/" }, "Worlds/Ice"));
		// The match is by prefix of the path, so an entry equal to its last segment does not
		// count.
		Assert.False(CGStringUtils.containsInArrayStartsWith(new List<string> { "Ice" }, "Worlds/Ice"));
		Assert.Equal(new Color(1, 128 / 255f, 0, 1), CGColorUtils.ColorHEX("ff8000"));
		Assert.Equal(new Color(1, 128 / 255f, 0, 1), CGColorUtils.Color255(255, 128, 0));
		Assert.Equal(51 / 255f, CGColorUtils.Color255(0, 0, 0, 51).a);
		Assert.Equal(1f, CGScaleUtils.getZoomKoef(10, 4, 5, 4));
		// Both single-axis factors are the first argument over the second: 10/5 = 2 and 2/4 = 0.5.
		Assert.Equal(2f, CGScaleUtils.getZoomKoefW(10, 5));
		Assert.Equal(0.5f, CGScaleUtils.getZoomKoefH(2, 4));
	}

	[Fact]
	public void GameObjectExtFindsMeasuresAndColours()
	{
		using (Game game = new Game())
		{
			game.Start();
			game.Run("wait 3");
			GameObject home = game.Find("homeScene"), play = game.Find("button_play");
			Assert.Same(play, home.GetObj("button_play"));
			Assert.Null(home.GetObjWithoutCheck("button_info"));
			// With the second argument true the search goes deeper and finds button_info under
			// background_settings, where the plain lookup above found nothing.
			Assert.Equal("background_settings", home.GetObj("button_info", true).transform.parent.name);
			// A missing name throws from GetObj, while GetObjWithoutCheck returns null instead.
			Assert.Throws<UnityException>(() => home.GetObj("nothing"));
			// a child, not the like-named child of a descendant of the same name
			Func<string, GameObject, GameObject> make = (name, owner) =>
			{
				GameObject made = CGGameObjects.CreatePrefabObject("Prefabs/Prefab_Null", owner);
				made.name = name;
				return made;
			};
			GameObject box = make("box", home);
			// A box nested in box, holding its own item, is made before the direct child so that a
			// depth-first search would meet it first.
			make("item", make("box", box));
			Assert.Same(make("item", box), box.GetObj("item"));
			// The home object itself has zero width, while its recursive bounds span the children,
			// 17.78 wide.
			Assert.Equal(0f, home.BoundsObjAlloc().width());
			Assert.Equal(17.78f, home.BoundsRecursiveAlloc().width(), 3);
			CGRect r = play.BoundsObjAlloc();
			// Top is -0.5 and bottom is -1.5, so top is the larger y.
			Assert.Equal(new[] { -1.5f, -0.5f, 1.5f, -1.5f }, new[] { r.left, r.top, r.right, r.bottom });
			GameObject title = game.Find("Text_app_name");
			title.SetText("Hi");
			// 51 of 255 is an alpha of 0.2.
			title.SetTextColorAlpha256(51);
			Assert.Equal("Hi", title.GetText());
			Assert.Equal(0.2f, title.GetTextColor().a, 4);
			// 255 on the 0..255 scale maps to 1.
			play.SetSpriteColor256(255, 0, 0);
			Assert.Equal(new Color(1, 0, 0, 1), play.GetSpriteColor());
			GameObject loose = (GameObject)UnityEngine.Object.Instantiate(Resources.Load<GameObject>("Prefabs/Prefab_Null"));
			loose.transform.position = new Vector3(1, 2, 0);
			// A clone of an unparented object stays unparented and keeps the name and position.
			GameObject copy = loose.Clone();
			Assert.Null(copy.transform.parent);
			Assert.Equal(loose.name, copy.name);
			Assert.Equal(new Vector3(1, 2, 0), copy.transform.position);
		}
	}

	[Fact]
	public void ShareUtilsOpenTheAppsStoreLink()
	{
		using (Game game = new Game())
		{
			game.Start();
			string page = "https://play.google.com/store/apps/details?id=";
			string app = page + "com.dorleto.ballworlds";
			// %0A is the encoded newline between the message and the store link.
			Assert.Equal("Open URL: https://twitter.com/home?status=Hi%0A" + app, ComponentTests.Printed(() => CGShareUtils.shareTwitter("Hi")).Trim());
			Assert.Contains("facebook.com/sharer/sharer.php?u=" + app, ComponentTests.Printed(CGShareUtils.shareFaceBook));
			Assert.Contains("plus.google.com/share?url=" + app, ComponentTests.Printed(CGShareUtils.shareGooglePlus));
			Assert.Equal("Open URL: " + app, ComponentTests.Printed(CGShareUtils.rateApplication).Trim());
			// OpenAppPage appends the given id to the store page address.
			Assert.Equal("Open URL: " + page + "x.y", ComponentTests.Printed(() => CGShareUtils.OpenAppPage("x.y")).Trim());
		}
	}
}
