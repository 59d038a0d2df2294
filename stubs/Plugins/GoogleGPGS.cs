// Stand-in for the Google Play Games plug-in: sign-in, achievements and leaderboards without network; it keeps and prints what it is asked.
using System;
using System.Collections.Generic;
using UnityEngine;

public class GoogleGPGS
{
	private static GoogleGPGS instance;

	// what the game has asked, for the tests
	public bool LoggedIn;
	public List<string> UnlockedAchievements = new List<string>();
	public Dictionary<string, long> Scores = new Dictionary<string, long>();
	public int AchievementsShown;
	public int LeaderboardsShown;

	public static GoogleGPGS Instance()
	{
		if (instance == null)
		{
			instance = new GoogleGPGS();
		}
		return instance;
	}

	// forgets the service's state (the game's handlers on GoogleGPGSAgent stay)
	public static void Reset()
	{
		instance = null;
	}

	public void Login()
	{
		LoggedIn = true;
		Debug.Log("Google Play Games: user signed in");
		GoogleGPGSAgent.RaiseUserLoggedIn();
	}

	public bool IsUserLoggedIn()
	{
		return LoggedIn;
	}

	public void ShowAchievements()
	{
		AchievementsShown++;
		Debug.Log("Google Play Games: achievements shown");
	}

	public void ShowAllLeaderboards()
	{
		LeaderboardsShown++;
		Debug.Log("Google Play Games: leaderboards shown");
	}

	// an achievement stays unlocked: the list holds each id once
	public void UnlockAchievement(string id)
	{
		if (!UnlockedAchievements.Contains(id))
		{
			UnlockedAchievements.Add(id);
		}
		Debug.Log("Google Play Games: achievement unlocked " + id);
	}

	public void SubmitScore(string leaderboardId, long score)
	{
		Scores[leaderboardId] = score;
		Debug.Log("Google Play Games: score " + score + " submitted to " + leaderboardId);
	}
}

public class GoogleGPGSAgent
{
	public static event Action OnUserLoggedIn;

	internal static void RaiseUserLoggedIn()
	{
		if (OnUserLoggedIn != null)
		{
			OnUserLoggedIn();
		}
	}

	// drops every handler, for the tests
	public static void Reset()
	{
		OnUserLoggedIn = null;
	}
}
