// Stand-in for the Flurry analytics plugin: prints what it is asked.
using UnityEngine;

public class FlurryAgent
{
	public static FlurryAgent Instance = new FlurryAgent();

	public void logEvent(string eventName) { Debug.Log("[Flurry] " + eventName); }
	public void onEndSession() { Debug.Log("[Flurry] session ended"); }
}
