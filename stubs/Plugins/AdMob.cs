// Stand-in for the AdMob plug-in: an interstitial ad service without network; it keeps and prints what it is asked
// and, as the plug-in, reports an ad received or closed in a later frame.
using System;
using UnityEngine;

public class AdmobAd
{
	private static AdmobAd instance;

	// what the game has asked, for the tests
	public int InterstitialsLoaded;
	public int InterstitialsShown;
	public bool InterstitialReady;

	public static AdmobAd Instance()
	{
		if (instance == null)
		{
			instance = new AdmobAd();
		}
		return instance;
	}

	// forgets the service's state (the game's handlers on AdmobAdAgent stay)
	public static void Reset()
	{
		instance = null;
	}

	public void LoadInterstitialAd(bool isTesting)
	{
		InterstitialsLoaded++;
		InterstitialReady = true;
		Debug.Log("AdMob: interstitial loaded");
		Player.Post(AdmobAdAgent.RaiseReceiveAdInterstitial);
	}

	// shows a loaded interstitial; the player closes it at once
	public void ShowInterstitialAd()
	{
		if (!InterstitialReady)
		{
			Debug.Log("AdMob: no interstitial loaded to show");
			return;
		}
		InterstitialReady = false;
		InterstitialsShown++;
		Debug.Log("AdMob: interstitial shown");
		Player.Post(AdmobAdAgent.RaiseDismissScreenInterstitial);
	}
}

public class AdmobAdAgent
{
	public static event Action OnReceiveAdInterstitial;
	public static event Action OnDismissScreenInterstitial;
	// the stand-in never leaves the application, so it never raises this one
	public static event Action OnLeaveApplicationInterstitial;

	internal static void RaiseReceiveAdInterstitial()
	{
		if (OnReceiveAdInterstitial != null)
		{
			OnReceiveAdInterstitial();
		}
	}

	internal static void RaiseDismissScreenInterstitial()
	{
		if (OnDismissScreenInterstitial != null)
		{
			OnDismissScreenInterstitial();
		}
	}
}
