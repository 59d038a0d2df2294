/*
 * Opens web pages through Application.OpenURL so the app can be shared on Facebook, Twitter or
 * Google+ or its store page can be opened. Every share link ends in the app's Google Play URL.
 * That URL is built from GooglePlayPackage on the instance that last ran Awake. The static methods
 * reach that instance through Instance(), which throws UnityException when no such component has
 * woken yet. Awake logs an error for each serialized field that still equals its initializer
 * value.
 */
using UnityEngine;
using System;

/**
 * CGShareUtils - класс для открыти ссылок в браузере и шаринга ссылок на приложение в Facebook,Twitter и Google+
 */
[AddComponentMenu("ZalvaZa/Social/ShareUtils")]
public class CGShareUtils : MonoBehaviour
{
	static CGShareUtils FInstance;

	[SerializeField] private string AppStoreAppNumber = "000000000";
	[SerializeField] private string GooglePlayPackage = "com.ZalvaZa.New";

	private static String prefixFacebook = "https://www.facebook.com/sharer/sharer.php?u=";
	private static String prefixTwitter = "https://twitter.com/home?status=";
	private static String prefixGooglePlus = "https://plus.google.com/share?url=";
	private static String prefixGooglePlay = "https://play.google.com/store/apps/details?id=";

	public void Awake()
	{
		// If several components exist, the one that woke last supplies the package name.
		FInstance = this;
		if (AppStoreAppNumber == "000000000")
		{
			Debug.LogError("AppStoreAppNumber не задан у CGShareUtils", this);
		}
		if (GooglePlayPackage == "com.ZalvaZa.New")
		{
			Debug.LogError("GooglePlayPackage не задан у CGShareUtils", this);
		}
	}

	static CGShareUtils Instance() 
	{
		if (FInstance != null)
			return FInstance;
		throw new UnityException("Не создан оъект CGShareUtils");
	}

	public static void openUrl(String pURL)
	{
		Application.OpenURL(pURL);
	}

	public static void shareFaceBook()
	{
		openUrl(prefixFacebook + getAppURL());

	}

	public static void shareTwitter(String PreLinkText)
	{
		// "%0A" is a URL-encoded line feed, which puts PreLinkText and the link on separate lines;
		// PreLinkText is appended exactly as given.
		openUrl(prefixTwitter + PreLinkText + "%0A" + getAppURL());
	}
	
	public static void shareTwitter()
	{
		openUrl(prefixTwitter+getAppURL());
	}
	
	public static void shareGooglePlus()
	{
		openUrl(prefixGooglePlus + getAppURL());
	}

	private static string getAppURL()
	{
		// For a package "com.example.game" this gives prefixGooglePlay followed by
		// "com.example.game".
		return prefixGooglePlay + Instance().GooglePlayPackage;
	}

	public static void OpenAppPage(String AppNumberOrPackage)
	{
		// The argument goes straight after the Google Play prefix.
		openUrl(prefixGooglePlay + AppNumberOrPackage);
	}

	public static void openApplicationPage()
	{
		openUrl(getAppURL());
	}
	
	public static void rateApplication()
	{
		// Rating opens the same store page as openApplicationPage.
		openApplicationPage();
	}
}
