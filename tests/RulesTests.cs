/*
 * Checks the game's rule classes directly, outside a level: the Timer's interval tick, pause and
 * shifting; the one-time achievement tiers; the rating dialog's button events; and
 * GameConstants.Reset. NewTimer loads a scene and runs three seconds first so that the timer
 * starts after the level start.
 */
using UnityEngine;
using Xunit;

public class RulesTests : GameTest
{
	static Timer NewTimer(float seconds)
	{
		Load("WeaponSelectionScene");
		Host.Run(3);
		Timer timer = new GameObject("Timer").AddComponent<Timer>();
		timer.SetTimeDuration(seconds);
		timer.StartTimer();
		return timer;
	}

	[Fact]
	public void TimerTicksEachIntervalAndPausesAndResumes()
	{
		Timer timer = NewTimer(2);
		Host.Run(1.9f);
		// Toggle is true once per passed interval: false at 1.9 seconds, true at 2.1, then false
		// again when read straight after.
		Assert.False(timer.Toggle());
		Host.Run(0.2f);
		Assert.True(timer.Toggle());
		Assert.False(timer.Toggle());
		timer.pause();
		Host.Run(3);
		Assert.False(timer.Toggle());
		timer.resume();
		// The three paused seconds add nothing, so the elapsed time stays at 2.
		Assert.Equal(2, timer.GetElapsedTime());
		Host.Run(2.05f);
		Assert.True(timer.Toggle());
	}

	[Fact]
	public void TimerShiftsAndRestartsWhenShiftedPastItsBounds()
	{
		Timer timer = NewTimer(10);
		Host.Run(3.05f);
		// After 3.05 seconds, Increment(1) moves the start later to give 2 elapsed, and
		// Decrement(2) moves it earlier to give 4.
		timer.Increment(1);
		Assert.Equal(2, timer.GetElapsedTime());
		timer.Decrement(2);
		Assert.Equal(4, timer.GetElapsedTime());
		// Start may not pass now, nor go below the level's start.
		timer.Increment(10);
		Assert.False(timer.isStarted);
		timer.StartTimer();
		timer.Decrement(10);
		Assert.False(timer.isStarted);
	}

	[Fact]
	public void AchievementTiersUnlockOnceEach()
	{
		// 80 kills pass the first two kill tiers but not the third; the second call unlocks
		// nothing again, so there are just two unlock lines.
		Achievements.SetKills(80);
		Achievements.SetKills(80);
		Assert.Equal(new[] { 1, 1, 0 }, new[] { PlayerPrefs.GetInt("achievement_1"), PlayerPrefs.GetInt("achievement_2"), PlayerPrefs.GetInt("achievement_3") });
		Assert.Equal(1, Printed("[GooglePlay] unlocked " + GooglePlayCenterWrapper.achievementList[1]));
		Assert.Equal(2, Printed("[GooglePlay] unlocked"));
		Achievements.SetHeadshots(150);
		Assert.Equal(1, Printed("[GooglePlay] unlocked " + GooglePlayCenterWrapper.achievementList[5]));
		// Reaching 59, 60 and 61 unlocks that time tier only once.
		Achievements.SetTime(59);
		Achievements.SetTime(60);
		Achievements.SetTime(61);
		Assert.Equal(1, Printed("[GooglePlay] unlocked " + GooglePlayCenterWrapper.achievementList[9]));
	}

	[Fact]
	public void RateUsDialogRaisesSureAndNotNowWhereTheyAreDrawn()
	{
		RateUsDialog dialog = new RateUsDialog();
		int sure = 0, later = 0;
		dialog.RateUs_Button_Sure_OnClick += () => sure++;
		dialog.RateUs_Button_Later_OnClick += () => later++;
		dialog.Show();
		// GUI coordinates count y from the top of the screen, so the press y is Screen.height −
		// 310 to land on the buttons.
		Host.Press(null, new Vector3(215, Screen.height - 310, 0));
		dialog.OnGUI();
		Host.Press(null, new Vector3(455, Screen.height - 310, 0));
		dialog.OnGUI();
		// After Hide the held press is no longer handled, so each event is raised exactly once.
		dialog.Hide();
		dialog.OnGUI();
		Assert.Equal(1, sure);
		Assert.Equal(1, later);
	}

	[Fact]
	public void ResetClearsThePlaysFlagsAndKillsButKeepsPointsAndLevel()
	{
		GameConstants.isGameOver = GameConstants.isGamePaused = GameConstants.isGameStarted = true;
		GameConstants.isFireEnabled = false;
		GameConstants.totalKills = 7;
		GameConstants.missionNo = 3;
		GameConstants.levelNo = 2;
		GameConstants.totalPoints = 150;
		GameConstants.Reset();
		Assert.False(GameConstants.isGameOver || GameConstants.isGamePaused || GameConstants.isGameStarted);
		Assert.True(GameConstants.isFireEnabled);
		// Reset sets missionNo to 1 and kills to 0 but keeps the level and the points.
		Assert.Equal(new[] { 0, 1, 2, 150 }, new[] { GameConstants.totalKills, GameConstants.missionNo, GameConstants.levelNo, GameConstants.totalPoints });
	}
}
