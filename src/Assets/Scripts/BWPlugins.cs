/*
 * Wires up the ad and game-service plugins and keeps a static flag for whether an interstitial ad
 * is loaded. The flag is set when an ad arrives and cleared when the user dismisses it or leaves
 * the app through it, and each clearing requests the next interstitial at once. A successful login
 * stores LoginInGameServices and updates the worlds from the game services; the Game Center hooks
 * are empty.
 */
using UnityEngine;

public class BWPlugins
{
    private static bool AdReceived = false;

    /// <summary>
    /// Each call subscribes the handlers again, so this is meant for one-time startup.
    /// </summary>
    public static void registerPlugins()
    {
        registerAdMob();
        registerGPGS();
        registerGameCenter();
    }

    private static void registerAdMob()
    {
        AdmobAd.Instance();
        AdmobAdAgent.OnReceiveAdInterstitial += OnReceiveAdInterstitial;
        AdmobAdAgent.OnDismissScreenInterstitial += OnDismissScreenInterstitial;
        AdmobAdAgent.OnLeaveApplicationInterstitial += OnLeaveApplicationInterstitial;
    }

    private static void OnReceiveAdInterstitial()
    {
        AdReceived = true;
    }

    private static void OnDismissScreenInterstitial()
    {
        AdReceived = false;
        AdmobAd.Instance().LoadInterstitialAd(true);
    }

    private static void OnLeaveApplicationInterstitial()
    {
        AdReceived = false;
        AdmobAd.Instance().LoadInterstitialAd(true);
    }

    public static bool IsAdReceived()
    {
        return AdReceived;
    }

    private static void registerGPGS()
    {
        GoogleGPGS.Instance();
        GoogleGPGSAgent.OnUserLoggedIn += OnUserLoggedIn;
    }

    private static void OnUserLoggedIn()
    {
        BWSettings.LoginInGameServices = true;
        BWWorlds.worlds.UpdateGoogleGames();
    }

    private static void registerGameCenter()
    {
    }

    private static void PlayerAuthenticated()
    {
    }
}
