// Stand-ins for the ad networks' plugins (AdMob, Heyzap, LeadBolt), not the networks: each
// prints what it is asked.
using UnityEngine;

public class AdMob
{
	public static void StartAdMob() { Debug.Log("[AdMob] banner loaded"); }
	public static void StopAdMob() { Debug.Log("[AdMob] banner stopped"); }
}

public class HZInterstitialAd
{
	public static void fetch() { Debug.Log("[Heyzap] interstitial fetched"); }
	public static void show(string tag) { Debug.Log("[Heyzap] interstitial shown: " + tag); }
}

public class LeadBoltAppFireworkWrapper
{
	static LeadBoltAppFireworkWrapper instance = new LeadBoltAppFireworkWrapper();

	public static LeadBoltAppFireworkWrapper Instance() { return instance; }
	public void LoadAd() { Debug.Log("[LeadBolt] ad loaded"); }
}
