/*
 * Keeps one-time achievement unlocks as PlayerPrefs flags, set when a kill count, a headshot count
 * or a time value passes a fixed mark. Each new unlock is saved at once and passed to
 * GooglePlayCenterWrapper by its index in achievementList. Area reports each kill through
 * SetKills, and Bullet reports each headshot through SetHeadshots.
 */
using UnityEngine;

public  class Achievements {
	
	/// <summary>
	/// Marks go in ascending order; entry i uses the key "achievement_" + (i + 1) and
	/// achievementList[i].
	/// </summary>
	private static int[] kills ={25,75,150};
	private static int[] headshots ={25,75,150};

    public static bool isLevelCompletedWithHeadshots=true;
	private static int headshotcount;
	
	public Achievements(){}


	public static void SetKills(int killCount)
	{
        // Runs from the highest mark down, and every mark at or below the count whose flag is
        // still 0 unlocks in the same call; a first call with 80 unlocks achievement_2 (75) and
        // achievement_1 (25) but not achievement_3.
        for (int i=kills.Length-1;i>=0;i--)
        {
            if ( PlayerPrefs.GetInt("achievement_" + (i + 1), 0) == 0 && killCount >= kills[i])
            {
                PlayerPrefs.SetInt("achievement_" + (i + 1), 1);
                PlayerPrefs.Save();

                if (Application.platform == RuntimePlatform.Android)
                {
                    GooglePlayCenterWrapper.unlockAchievement(GooglePlayCenterWrapper.achievementList[i].ToString());
                }

                Debug.Log("Achievement  " + kills[i] + "  Kills Unlocked");
            }
        }

	}

	public static void Reset()
	{
		isLevelCompletedWithHeadshots=true;
	}

	public static void ResetHeadshotCount()
	{
		headshotcount=0;
		isLevelCompletedWithHeadshots=false;
	}

	public static void SetHeadshots(int hs)
	{
		headshotcount++;

		for(int i=headshots.Length-1;i>=0;i--)
		{
			if(PlayerPrefs.GetInt("achievement_h"+(i+1),0) == 0 && hs >= headshots[i])
			{
				PlayerPrefs.SetInt("achievement_h"+(i+1),1);
                PlayerPrefs.Save();

                // Headshot achievements use achievementList entries 3 to 5, after the three kill
                // entries.
                GooglePlayCenterWrapper.unlockAchievement(GooglePlayCenterWrapper.achievementList[i+3].ToString());

	     		Debug.Log("Achievement  "+headshots[i]+"  Headshots Unlocked");
		    
            }
		}
	}

	public static void SetTime(float time)
	{
		if(PlayerPrefs.GetInt("achievement_time_1",0) == 0 && time >= 60)
		{
			PlayerPrefs.SetInt("achievement_time_1",1);
            PlayerPrefs.Save();

            // The time achievement uses entry 9 of achievementList.
            GooglePlayCenterWrapper.unlockAchievement(GooglePlayCenterWrapper.achievementList[9].ToString());

		}
	}
}
