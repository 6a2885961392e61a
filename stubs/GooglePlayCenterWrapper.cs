// Stand-in for the Google Play games sign-in service, not the service: not signed in until
// beginSignIn, which signs in and raises onSignInSucceededEvent; the rest prints what it is asked.
using System;
using UnityEngine;

public class GooglePlayCenterWrapper
{
	public static string[] achievementList = { "achievement_0", "achievement_1", "achievement_2", "achievement_3", "achievement_4", "achievement_5", "achievement_6", "achievement_7", "achievement_8", "achievement_9" };
	public static string leaderboard_kill_board = "leaderboard_kill_board";
	public static Action onSignInSucceededEvent;
	internal static bool signedIn;

	public static bool isSignedIn() { return signedIn; }

	public static void beginSignIn()
	{
		signedIn = true;
		Debug.Log("[GooglePlay] signed in");
		if (onSignInSucceededEvent != null) onSignInSucceededEvent();
	}

	public static void showLeaderboard(string leaderboardId) { Debug.Log("[GooglePlay] leaderboard " + leaderboardId); }
	public static void showAcievements() { Debug.Log("[GooglePlay] achievements"); }
	public static void unlockAchievement(string achievementId) { Debug.Log("[GooglePlay] unlocked " + achievementId); }
}
