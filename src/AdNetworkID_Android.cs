using UnityEngine;

/// <summary>
/// The app's ids on Android (neutral placeholders) and the ads the menu stops or shows later.
/// </summary>
public class AdNetworkID_Android {

	public static string PACKAGE_NAME = "com.example.helicoptershooter";
	public static string INAPP_ID = "BILLING-PUBLIC-KEY-PLACEHOLDER";
	public static string MORE_APPS_URL = "market://search?q=pub:Example+Studio";
	public static string EMAIL_SUBJECT = "Helicopter Shooter feedback";
	public static string EMAIL_VERSION = "1.0";

	// Loads the AdMob banner and fetches the Heyzap interstitial.
	public static void LoadAdNetworks()
	{
		AdMob.StartAdMob();
		HZInterstitialAd.fetch();
	}
}
