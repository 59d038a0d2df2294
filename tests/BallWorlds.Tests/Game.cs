using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using UnityEngine;

/// <summary>Starts the game as the host does, each test with its own preferences file.</summary>
public class Game : IDisposable
{
	/// <summary>
	/// A fresh file per instance, so no test sees progress or settings saved by another.
	/// </summary>
	public readonly string prefs = Path.Combine(Path.GetTempPath(), "bw-prefs-" + Guid.NewGuid().ToString("N") + ".json");

	public Game()
	{
		// Set before any start, so every Start and Restart of this instance reads and writes this
		// file alone.
		Environment.SetEnvironmentVariable("BALLWORLDS_PREFS", prefs);
		Player.Unload();
	}

	public void Start()
	{
		Host.Start();
	}

	/// <summary>Ends the run and starts the game again on the same preferences.</summary>
	public void Restart()
	{
		Player.Unload();
		Host.Start();
	}

	public void Run(params string[] commands)
	{
		foreach (string c in commands) Host.Execute(c);
	}

	public GameObject Find(string path)
	{
		return Host.Find(path);
	}

	public string Text(string path)
	{
		return Find(path).GetComponent<TextMesh>().text;
	}

	/// <summary>Drags each ball of the pattern, as a player would, to where the preview shows it.</summary>
	public void Solve()
	{
		List<GameObject> targets = new List<GameObject>();
		foreach (Transform item in Children("preview_container")) targets.Add(item.gameObject.GetObj("obj"));
		foreach (Transform item in Children("gameBoxScene"))
		{
			GameObject ball = item.gameObject.GetObjWithoutCheck("obj");
			if (item.name != "BWBallStandart" || ball == null || !ball.activeInHierarchy) continue;
			// Each target is matched by sprite and then removed, so two balls of one sprite go to
			// two different places. If the preview has no unused ball of that sprite, target is
			// null and the next line throws.
			GameObject target = targets.Find(t => t.Sprite() == ball.Sprite());
			targets.Remove(target);
			Drag(ball, target.transform.localPosition);
		}
	}

	/// <summary>Drags the ball to the point as a player does: where balls rest together a press takes the topmost,
	/// and a flying one may be missed, so the player lets the one taken go there and presses again.</summary>
	public void Drag(GameObject ball, Vector3 to)
	{
		for (int tries = 0; tries < 8; tries++)
		{
			Run(Command("press", ball.transform.position), Command("move", to));
			// If the press took another ball resting on top, this one has no joint. The other is
			// dropped at the point, and the loop presses again where this ball now is. This
			// happens at most 8 times.
			bool held = ball.GetComponent<CGMouseJoint2D>() != null;
			// Waits at most 20 × 0.1 s = 2 s for the ball to come within 0.01 of the point.
			for (int i = 0; held && i < 20 && ((Vector2)(ball.transform.position - to)).magnitude > 0.01f; i++) Run("wait 0.1");
			Run("wait 0.3", "release");
			if (held) return;
		}
	}

	public List<Transform> Children(string path)
	{
		Transform t = Find(path).transform;
		List<Transform> result = new List<Transform>();
		for (int i = 0; i < t.childCount; i++) result.Add(t.GetChild(i));
		return result;
	}

	/// <summary>A command of the pointer at a point of the world, as typed to the host.</summary>
	public static string Command(string name, Vector3 p)
	{
		// Invariant culture keeps the decimal point, e.g. "press 1.5 -2", whatever the machine's
		// locale.
		return string.Format(CultureInfo.InvariantCulture, "{0} {1} {2}", name, p.x, p.y);
	}

	public void Dispose()
	{
		Player.Unload();
		File.Delete(prefs);
	}
}
