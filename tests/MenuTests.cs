/*
 * Walks the loading screen and the main menu: the first-run unlocks, ad and sign-in calls, level
 * and mission selection, the rating prompt, the outside links, the boards and the back key. Each
 * test loads MainMenu, clicks named buttons and checks the objects that are then active,
 * GameConstants, PlayerPrefs, and the lines counted by Printed. Loading MainMenu again counts as
 * another visit, and several tests depend on that. Presetting onMainMenuCount to 2 puts the rating
 * prompt up on the next load.
 */
using UnityEngine;
using Xunit;

public class MenuTests : GameTest
{
	[Fact]
	public void LoadingPulsesItsBlocksThenOpensTheMainMenu()
	{
		Load("Loading");
		// After 0.4 seconds the blocks have scaled up but the menu is not yet shown; it opens
		// within about 2.1 seconds in all.
		Host.Run(0.4f);
		Assert.True(Find("Block1").transform.localScale.x > 1);
		Assert.False(Find("PlayButton"));
		Host.Run(1.7f);
		Assert.True(Find("PlayButton"));
	}

	[Fact]
	public void MenuStartUnlocksFirstMissionsLoadsAdsAndSignsIn()
	{
		Load("MainMenu");
		// The first menu load unlocks mission 1 of every level and ship0.
		foreach (string key in new[] { "l1m1", "l2m1", "l3m1", "l4m1", "ship0" }) Assert.Equal(1, PlayerPrefs.GetInt(key));
		Assert.Equal(1, Printed("[AdMob] banner loaded"));
		Assert.True(GooglePlayCenterWrapper.isSignedIn());
		// LeadBolt ads load from the second launch on.
		Assert.Equal(0, Printed("[LeadBolt]"));
		// The second load counts as a second launch, which is when the other ad network first
		// loads.
		Load("MainMenu");
		Assert.Equal(1, Printed("[LeadBolt] ad loaded"));
	}

	[Fact]
	public void PlayOpensLevelSelectionAndBackReturns()
	{
		Load("MainMenu");
		Click("PlayButton");
		// Opening level selection stops the banner and hides the main menu group.
		Assert.Equal(1, Printed("[AdMob] banner stopped"));
		Assert.False(Find("MenuSelectionGUI"));
		Assert.True(Find("LevelBox1"));
		Click("BackButton");
		Assert.True(Find("PlayButton"));
		Assert.False(Find("LevelBox1"));
	}

	[Fact]
	public void LevelSelectionShowsItsBriefShipAndRecommendationAndALockedShipHidesStart()
	{
		Load("MainMenu");
		Click("PlayButton");
		Click("LevelButton2");
		// Choosing level 2 sets levelNo and shows its brief, its recommendation and its ship lock;
		// the start button stays hidden while that ship is locked.
		Assert.Equal(2, GameConstants.levelNo);
		Assert.True(Find("Brief2") && Find("Recommend2") && Find("ShipLock2") && Find("LevelSelected2"));
		Assert.False(Find("Brief1") || Find("Ship1") || Find("LevelSelected1") || Find("GameStartButton"));
		// Level 2's ship is stored as ship1, one below the level number, in line with ship0 being
		// unlocked for level 1 at start.
		PlayerPrefs.SetInt("ship1", 1);
		Click("LevelSelected2");
		Assert.True(Find("GameStartButton"));
		Assert.False(Find("ShipLock2"));
	}

	[Fact]
	public void MissionSelectionPicksUnlockedMissionsAndLockedOnesOpenTheDialog()
	{
		PlayerPrefs.SetInt("l1m2", 1);
		Load("MainMenu");
		Click("PlayButton");
		Click("Mission1_2");
		// An unlocked mission is selected and its sprite switches to the selected image.
		Assert.Equal(2, GameConstants.missionNo);
		Assert.Equal("Images/MissionSelection/level1unlock_selected", Find("Mission1_2").GetComponent<SpriteRenderer>().sprite.name);
		Click("Mission1_3");
		// A locked mission leaves missionNo as it was, opens the dialog and shows the disabled
		// image.
		Assert.Equal(2, GameConstants.missionNo);
		Assert.True(Find("LockedMissionDialog"));
		Assert.Equal("Images/MissionSelection/level1unlock_disabled", Find("Mission1_3").GetComponent<SpriteRenderer>().sprite.name);
		// Buttons stay silent until Ok.
		Click("LevelButton2");
		Assert.Equal(1, GameConstants.levelNo);
		Click("lockedMissionOkButton");
		Assert.False(Find("LockedMissionDialog"));
		Click("LevelButton2");
		Assert.Equal(2, GameConstants.levelNo);
		// A mission in another level's box is that level's mission.
		PlayerPrefs.SetInt("l3m2", 1);
		// Clicking a mission in another level's box also switches to that level and shows its
		// selection and brief.
		Click("Mission3_2");
		Assert.Equal(3, GameConstants.levelNo);
		Assert.Equal(2, GameConstants.missionNo);
		Assert.True(Find("LevelSelected3") && Find("Brief3"));
		Click("Mission1_3");
		Assert.True(Find("LevelSelected1") && Find("LockedMissionDialog"));
		// Picking a locked mission of level 1 switches to level 1, opens the dialog and falls back
		// to mission 1.
		Assert.Equal(1, GameConstants.missionNo);
	}

	[Fact]
	public void StartGameSavesTheLevelKeepsTheMusicAndLoadsWeaponSelection()
	{
		Load("MainMenu");
		GameObject music = Find("Music");
		Click("PlayButton");
		Click("GameStartButton");
		// GameStartButton saves the scene name of the chosen level and opens weapon selection.
		Assert.Equal("Level1", PlayerPrefs.GetString("selectedLevel", ""));
		Assert.True(Find("Weapon"));
		// The music object outlives the scene change.
		Assert.True(music);
	}

	[Fact]
	public void RatingPromptOnEverySecondVisitUntilRated()
	{
		Load("MainMenu");
		Assert.False(Find("RatingDialog"));
		// The second visit brings up the prompt; the Play click that follows is ignored while it
		// is up.
		Load("MainMenu");
		Assert.True(Find("RatingDialog"));
		// The menu buttons wait for an answer.
		Click("PlayButton");
		Assert.True(Find("MenuSelectionGUI"));
		Click("button_likeit");
		// "Like it" saves the rated flag and opens the store page, and afterwards the menu buttons
		// work again.
		Assert.Equal(1, PlayerPrefs.GetInt("rated"));
		Assert.Equal(1, Printed("[OpenURL] market://details?id=" + AdNetworkID_Android.PACKAGE_NAME));
		Assert.False(Find("RatingDialog"));
		Click("PlayButton");
		Assert.False(Find("MenuSelectionGUI"));
		// With rated set, a visit that would otherwise show the prompt shows none.
		GameConstants.onMainMenuCount = 2;
		Load("MainMenu");
		Assert.False(Find("RatingDialog"));
	}

	[Fact]
	public void RatingPromptNotNowAndBugReportCloseItWithoutRating()
	{
		GameConstants.onMainMenuCount = 2;
		Load("MainMenu");
		Click("button_notnow");
		Assert.False(Find("RatingDialog"));
		Assert.Equal(1, Printed("[Flurry] Not Now Button Click"));
		GameConstants.onMainMenuCount = 2;
		Load("MainMenu");
		Click("button_bug");
		Assert.Equal(1, Printed("EmailActivity.sendEmail("));
		// "Not now" and the bug report both close the prompt without setting the rated flag.
		Assert.Equal(0, PlayerPrefs.GetInt("rated"));
	}

	[Fact]
	public void RatingPromptOpenedTwiceInOneSceneHandlesEachTapOnce()
	{
		GameConstants.onMainMenuCount = 2;
		Load("MainMenu");
		Click("button_notnow");
		// Going to level selection and back brings the prompt up again in the same scene.
		Click("PlayButton");
		Click("BackButton");
		Click("PlayButton");
		Click("BackButton");
		Assert.True(Find("RatingDialog"));
		Click("button_likeit");
		// One tap opens the store page once and logs one event, even though the prompt was opened
		// more than once.
		Assert.Equal(1, Printed("[OpenURL] market://"));
		Assert.Equal(1, Printed("[Flurry] Like It Button Click"));
	}

	[Fact]
	public void RateUsFacebookAndMoreOpenTheirPages()
	{
		Load("MainMenu");
		Click("RateUsButton");
		Click("FacebookLikeButton");
		Click("MoreButton");
		Assert.Equal(1, Printed("[OpenURL] market://details?id=" + AdNetworkID_Android.PACKAGE_NAME));
		Assert.Equal(1, Printed("[OpenURL] https://www.facebook.com/"));
		Assert.Equal(1, Printed("[OpenURL] " + AdNetworkID_Android.MORE_APPS_URL));
		Assert.Equal(1, Printed("[Flurry] More Button Clicked"));
	}

	[Fact]
	public void StatsAndAchievementsSignInFirstThenShowTheBoards()
	{
		// Only the menu that is up answers the sign-in.
		Load("MainMenu");
		Load("MainMenu");
		GooglePlayCenterWrapper.signedIn = false;
		// Leaderboard lines already logged by the two loads are counted first, so only the new
		// ones are checked.
		int leaderboards = Printed("[GooglePlay] leaderboard");
		Click("StatsButton");
		// With the player signed out, the first Stats click signs in first.
		Assert.True(GooglePlayCenterWrapper.isSignedIn());
		Click("StatsButton");
		Click("AchievementButton");
		Click("GameCenterLogin");
		// Signing in shows the leaderboard too.
		Assert.Equal(leaderboards + 2, Printed("[GooglePlay] leaderboard"));
		Assert.Equal(1, Printed("[GooglePlay] achievements"));
		Assert.Equal(2, Printed("[GooglePlay] signed in"));
	}

	[Fact]
	public void BackKeyClosesTheRatingPromptBeforeTheExitDialog()
	{
		GameConstants.onMainMenuCount = 2;
		Load("MainMenu");
		Host.Key(KeyCode.Escape);
		// The first Escape closes the rating prompt only, and no exit dialog is shown.
		Assert.False(Find("RatingDialog"));
		Assert.Equal(0, Printed("ShowExitDialog"));
		Host.Key(KeyCode.Escape);
		Assert.Equal(1, Printed("[Android] com.unity.exitdialog.MainActivity.ShowExitDialog()"));
		Assert.Equal(1, Printed("[Heyzap] interstitial shown"));
		// Without internet, Escape still shows the exit dialog but skips the interstitial.
		Application.internetReachability = NetworkReachability.NotReachable;
		Host.Key(KeyCode.Escape);
		Assert.Equal(2, Printed("ShowExitDialog()"));
		Assert.Equal(1, Printed("[Heyzap] interstitial shown"));
	}
}
