// The start of Ball Worlds: a short console program that does the engine's part. It loads the main layout
// through the engine stand-in, runs frames, hands typed commands to the game and prints what the screen shows.
//   tap NAME | tap a/b     press and release on the centre of the visible object NAME
//   press X Y | move X Y | release     the pointer, in world units
//   back    the back key        wait SECONDS        show        quit
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Text;
using UnityEngine;

public static class Host
{
	/// <summary>
	/// Seconds of game time run after each action, so its effect shows in the screen printed next.
	/// </summary>
	const float step = 0.1f;
	const string usage = "Commands: tap NAME, press X Y, move X Y, release, back, wait SECONDS, show, quit";

	public static void Start()
	{
		Player.LoadScene("Scenes/Main");
		Player.Wait(step);
	}

	/// <summary>Runs one typed command; false when the game should end.</summary>
	public static bool Execute(string command)
	{
		// Repeated spaces give no empty words, and a blank line gives none at all, so it does
		// nothing.
		string[] w = command.Trim().Split(new[] { ' ' }, StringSplitOptions.RemoveEmptyEntries);
		if (w.Length == 0) return true;
		switch (w[0])
		{
			case "tap":
				// A tap with no name throws IndexOutOfRangeException here; Main catches it and
				// prints the usage.
				GameObject target = Find(w[1]);
				if (target == null)
				{
					Console.WriteLine("No visible object " + w[1]);
					return true;
				}
				Vector3 p = Centre(target);
				Player.Press(p.x, p.y);
				// The pointer stays down for one step before release, so the game sees a press and
				// a release rather than both at once.
				Player.Wait(step);
				Player.Release();
				break;
			case "press": Player.Press(Number(w[1]), Number(w[2])); break;
			case "move": Player.Move(Number(w[1]), Number(w[2])); break;
			case "release": Player.Release(); break;
			case "back": Player.Back(); break;
			// Wait already runs time, so it returns without the extra step below.
			case "wait": Player.Wait(Number(w[1])); return !Player.quitRequested;
			// Nothing to do: Main prints the screen after every command.
			case "show": return true;
			case "quit": return false;
			default:
				Console.WriteLine(usage);
				return true;
		}
		// Every pointer and back command runs one step so the game reacts before the screen is
		// printed.
		Player.Wait(step);
		return !Player.quitRequested;
	}

	static float Number(string s)
	{
		return float.Parse(s, CultureInfo.InvariantCulture);
	}

	/// <summary>The visible object of that name; a path a/b names it by its parents where a name repeats.</summary>
	public static GameObject Find(string path)
	{
		string[] names = path.Split('/');
		foreach (GameObject go in Player.SceneObjects(false))
		{
			Transform t = go.transform;
			// Parts are matched from the last one up through the parents. The object's own name
			// must equal the last part, but higher parts may skip ancestors: "a/b" finds b under
			// any ancestor named a.
			int i = names.Length - 1;
			for (; i >= 0 && t != null; t = t.parent)
			{
				if (t.name == names[i]) i--;
				else if (i == names.Length - 1) break;
			}
			// i below zero means every part found a match.
			if (i < 0) return go;
		}
		return null;
	}

	static Vector3 Centre(GameObject go)
	{
		Collider2D c = go.GetComponent<Collider2D>();
		BoxCollider2D box = c as BoxCollider2D;
		CircleCollider2D circle = c as CircleCollider2D;
		Vector3 p = go.transform.position, s = go.transform.lossyScale;
		// Collider offsets are scaled by lossyScale and rotation is ignored; an object without a
		// box or circle collider is tapped at its position.
		if (box != null) return new Vector3(p.x + box.center.x * s.x, p.y + box.center.y * s.y);
		if (circle != null) return new Vector3(p.x + circle.center.x * s.x, p.y + circle.center.y * s.y);
		return p;
	}

	/// <summary>Each visible object with a text or a picture: name, position, picture and text.</summary>
	public static string Screen()
	{
		StringBuilder result = new StringBuilder();
		foreach (GameObject go in Player.SceneObjects(false))
		{
			TextMesh text = go.GetComponent<TextMesh>();
			SpriteRenderer sprite = go.GetComponent<SpriteRenderer>();
			bool hasText = text != null && text.text.Length > 0;
			if (!hasText && (sprite == null || sprite.sprite == null)) continue;
			if (go.transform.lossyScale.x == 0 || go.transform.lossyScale.y == 0) continue; // scaled to nothing: not seen
			Vector3 p = go.transform.position;
			result.Append(string.Format(CultureInfo.InvariantCulture, "{0} ({1:0.00}, {2:0.00})", go.name, p.x, p.y));
			if (sprite != null && sprite.sprite != null) result.Append(" [" + sprite.sprite.name + "]");
			// Environment.NewLine is replaced first, so a "\r\n" becomes one \n and no \r is left
			// in the line.
			if (hasText) result.Append(" \"" + text.text.Replace(Environment.NewLine, "\\n").Replace("\n", "\\n") + "\"");
			result.AppendLine();
		}
		return result.ToString();
	}

	static void Main()
	{
		Start();
		Console.Write(Screen());
		string line;
		while ((line = Console.ReadLine()) != null)
		{
			try
			{
				if (!Execute(line)) break;
			}
			catch (Exception e) when (e is IndexOutOfRangeException || e is FormatException) // a word missing or not a number
			{
				Console.WriteLine(usage);
			}
			Console.WriteLine("--");
			Console.Write(Screen());
		}
		// Reached on quit, after a wait or step that asks to quit, or at the end of input.
		Player.Unload();
	}
}
