/*
 * Static state shared across scenes: game flags, score counters, menu visit counts, and the chosen
 * level, mission and weapon.
 */
using UnityEngine;

public static class GameConstants 
{
	public static bool isGameOver, isReturnFromGP, isGamePaused;
	public static bool isGameStarted;
	public static bool isFireEnabled=true;
	
	public static int totalKills, totalPoints, totalHeadshots;
	public static int onMainMenuCount=1;
	public static int onWeaponSelCount=1;
	public static int missionNo=1;
	public static int levelNo=1;
	
	public static string SelectedWeaponName = "Ak47";
	public static int SelectedWeaponPoints=1;
	public static int SelectedWeaponKillPower=2;


	/// <summary>
	/// Restores the flags, the kill count and the mission to their start values; points, headshots,
	/// level and weapon choice keep their values.
	/// </summary>
	public static void Reset() 
	{
		isGameOver 		= false;
		isGamePaused 	= false;
		isGameStarted	= false;
		isFireEnabled 	= true;
		totalKills		= 0;
			missionNo = 1;
	}
}
