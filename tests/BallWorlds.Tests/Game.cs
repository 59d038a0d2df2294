using System;
using System.IO;
using UnityEngine;

/// <summary>Starts the game as the host does, each test with its own preferences file.</summary>
public class Game : IDisposable
{
	public readonly string prefs = Path.Combine(Path.GetTempPath(), "bw-prefs-" + Guid.NewGuid().ToString("N") + ".json");

	public Game()
	{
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

	public void Dispose()
	{
		Player.Unload();
		File.Delete(prefs);
	}
}
