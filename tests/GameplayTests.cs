/*
 * Plays the level, weapon-display and HUD scenes frame by frame through the host and checks
 * combat, enemy spawning, pausing, timing, player input and mission flow against shared game
 * state. The helper methods read the live scene: LiveEnemies filters tagged enemies to those not
 * yet hit, WaitForEnemies steps frames until enough are alive, and Position reads a named object's
 * world position. Each test presets GameConstants or PlayerPrefs before Load, because the scene
 * reads them when it starts. Destroyed objects are checked with Assert.False on the object itself,
 * which relies on Unity's null comparison for destroyed objects.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class GameplayTests : GameTest
{
	static Enemy[] LiveEnemies()
	{
		// An enemy counts as live until it is hit, so an enemy still playing its death is already
		// excluded.
		return GameObject.FindGameObjectsWithTag("Enemy").Select(go => go.GetComponent<Enemy>()).Where(e => !e.isHit).ToArray();
	}

	// A busy random path is skipped, so a spawn tick may bring fewer enemies.
	static Enemy[] WaitForEnemies(int count)
	{
		// The 900-frame cap stops the loop even if the count is never reached, so callers get
		// whatever is alive at that point.
		for (int i = 0; i < 900 && LiveEnemies().Length < count; i++) Host.Frame();
		return LiveEnemies();
	}

	static Vector3 Position(string name) { return Find(name).transform.position; }

	[Fact]
	public void GamePlayEnablesTheSelectedWeaponOnly()
	{
		// The weapon choice must be set before Load, because the level enables its weapon when the
		// scene starts.
		GameConstants.SelectedWeaponName = "M4";
		Load("Level1");
		Assert.True(Find("M4"));
		Assert.False(Find("Ak47"));
	}

	[Fact]
	public void OnlyTheSelectedAreaIsActiveExceptOnLevelFour()
	{
		Load("Level1");
		Assert.True(Find("Area1"));
		Assert.False(Find("Area2") || Find("Area3"));
		// levelNo is set together with loading the Level4 scene, so the level number and the scene
		// agree for the all-areas case.
		GameConstants.levelNo = 4;
		Load("Level4");
		Assert.True(Find("Area1") && Find("Area2") && Find("Area3"));
	}

	[Fact]
	public void AreaSpawnsOnFreePathsLetsOneEnemyFireAndRemovesAndClearsEnemies()
	{
		Load("Level1");
		Enemy[] enemies = WaitForEnemies(2);
		Assert.Equal(2, enemies.Length);
		// The two enemies on different paths show that a spawn does not reuse a busy path.
		Assert.NotEqual(enemies[0].GetPathNo(), enemies[1].GetPathNo());
		// Across 360 frames at most one enemy fires at a time, yet the gunfire sound is logged at
		// least twice, so firing passes between enemies.
		for (int i = 0; i < 360; i++)
		{
			Host.Frame();
			Assert.True(enemies.Count(e => e.isFiring) <= 1);
		}
		Assert.True(Printed("[audio] Sound/Enemy Gun Fire") >= 2);
		enemies[0].HitMe();
		Host.Frame();
		Assert.Equal(1, Printed("death sound"));
		// 3.1 seconds lets the hit enemy finish dying and be destroyed.
		Host.Run(3.1f);
		Assert.False(enemies[0]);
		// The mission total (2) has been spawned: no more come.
		Assert.Single(GameObject.FindGameObjectsWithTag("Enemy"));
		// ClearArea marks every remaining enemy as hit; the 4.1-second run then lets it be
		// removed.
		Find("Area1").GetComponent<Area>().ClearArea();
		Assert.True(enemies[1].isHit);
		Host.Run(4.1f);
		Assert.False(enemies[1]);
	}

	[Fact]
	public void PlayerShotsKillBodiesStartHeadshotsAndDamageVehicles()
	{
		Load("Level1");
		Enemy[] enemies = WaitForEnemies(2);
		// A body click kills at once, but a head click starts a bullet with its own camera and
		// turns firing off until the bullet ends.
		Host.Click(enemies[0].gameObject);
		Assert.True(enemies[0].isHit);
		Host.Click(enemies[1].transform.FindChild("EnemyHead").gameObject);
		Assert.True(Find("Bullet(Clone)"));
		Assert.True(Find("BulletCamera"));
		Assert.False(GameConstants.isFireEnabled);
		Click("OilTank");
		Assert.True(Find("OilTank"));
		// The eight-second run lets the headshot bullet finish so firing is enabled again for the
		// vehicle clicks.
		Host.Run(8);
		// The number of clicks each target needs is checked by survival: the jet survives two and
		// falls on the third, the vehicle survives four and falls on the fifth.
		Click("JetF16");
		Click("JetF16");
		Assert.True(Find("JetF16"));
		Click("JetF16");
		Assert.False(Find("JetF16"));
		Click("OilTank");
		Assert.False(Find("OilTank"));
		for (int i = 0; i < 4; i++) Click("Vehicle");
		Assert.True(Find("Vehicle"));
		Click("Vehicle");
		Assert.False(Find("Vehicle"));
	}

	[Fact]
	public void HeadshotBulletScoresKillsShowsTheTextAndReenablesFiring()
	{
		// Starting at 24 makes this headshot the 25th, which the achievement check at the end
		// expects.
		GameConstants.totalHeadshots = 24;
		Load("Level1");
		Vector3 text = Position("HeadshotText");
		Enemy enemy = WaitForEnemies(1)[0];
		Host.Click(enemy.transform.FindChild("EnemyHead").gameObject);
		Host.Run(2.5f);
		Assert.True(enemy.isHit && enemy.isHitInHead);
		// During the bullet the headshot text has risen above where it started; after the sequence
		// it is back at the same spot.
		Assert.True(Position("HeadshotText").y > text.y);
		Host.Run(4);
		// One headshot gives 50 points, stored in PlayerPrefs and shown in the points text.
		Assert.Equal(50, PlayerPrefs.GetInt("points"));
		Assert.Equal("50", Find("PointsText").GetComponent<TextMesh>().text);
		Assert.True(GameConstants.isFireEnabled);
		Assert.False(Find("Bullet(Clone)"));
		Assert.Equal(text, Position("HeadshotText"));
		// The 25th headshot unlocks the first headshot tier.
		Assert.Equal(1, PlayerPrefs.GetInt("achievement_h1"));
		Assert.Equal(1, Printed("[GooglePlay] unlocked " + GooglePlayCenterWrapper.achievementList[3]));
	}

	[Fact]
	public void BazookaMissileHomesInShakesTheViewAndExplodes()
	{
		// Level 4 mission 3 is the setup in which the missile is fired at the player.
		GameConstants.levelNo = 4;
		GameConstants.missionNo = 3;
		Load("Level4");
		Transform view = Find("PlayerCamera").transform;
		Vector3 rest = view.localPosition;
		// Frames are stepped until the first explosion log appears, so the camera is read right
		// after the blast.
		for (int i = 0; i < 900 && Printed("[Detonator]") == 0; i++) Host.Frame();
		Assert.Equal(1, Printed("[Detonator] explosion"));
		Assert.Equal(1, Printed("[audio] Sound/NearExplosionA"));
		Assert.NotEqual(rest, view.localPosition);
		// Within 0.6 seconds the shake ends and the camera is back at its rest position exactly.
		Host.Run(0.6f);
		Assert.Equal(rest, view.localPosition);
	}

	[Fact]
	public void ObjectivesMoveThePlayerOnAndTheLastUnlocksTheNextMissionAndReturnsToLevelSelection()
	{
		Load("Level1");
		bool movedOn = false;
		// The loop ends once the main menu appears, after at most 3000 iterations; each iteration
		// shoots the first live enemy, or only steps a frame when none is left or the game is
		// over.
		for (int i = 0; i < 3000 && !Find("MainMenu"); i++)
		{
			Enemy[] enemies = LiveEnemies();
			if (enemies.Length > 0 && !GameConstants.isGameOver) Host.Click(enemies[0].gameObject);
			else Host.Frame();
			// movedOn is set only while the player stands at the Area2 spot, so it shows that
			// mission 2 was unlocked by the time the player moved on.
			if (Find("Area2") && Position("Player") == new Vector3(0, 0, 5) && !GameConstants.isGameOver)
				movedOn = PlayerPrefs.GetInt("l1m2") == 1;
		}
		Assert.True(movedOn);
		Assert.Equal(1, PlayerPrefs.GetInt("l1m3"));
		Assert.Equal(1, PlayerPrefs.GetInt("l1m4"));
		Assert.True(Find("LevelBox1"));
		// After the last objective missionNo is back at 1 and the level selection box is shown.
		Assert.Equal(1, GameConstants.missionNo);
	}

	[Fact]
	public void AKillRaisesTheKillCountAndUnlocksItsTier()
	{
		// Starting at 24 makes this kill the 25th, which unlocks the first kill tier.
		GameConstants.totalKills = 24;
		Load("Level1");
		Host.Click(WaitForEnemies(1)[0].gameObject);
		Assert.Equal(25, GameConstants.totalKills);
		Assert.Equal(1, PlayerPrefs.GetInt("achievement_1"));
	}

	[Fact]
	public void BackKeyPausesAndResumesEnemiesAndBullets()
	{
		Load("Level1");
		Enemy[] enemies = WaitForEnemies(2);
		Host.Click(enemies[0].transform.FindChild("EnemyHead").gameObject);
		Host.Key(KeyCode.Escape);
		Assert.True(GameConstants.isGamePaused);
		// These positions are taken while paused, so the enemy and the bullet must not move during
		// the five seconds that follow.
		Vector3 enemy = enemies[1].transform.position, bullet = Position("Bullet(Clone)");
		Host.Run(5);
		Assert.Equal(enemy, enemies[1].transform.position);
		Assert.Equal(bullet, Position("Bullet(Clone)"));
		// The live count plus the hit first enemy still equals 2, so pausing neither spawns nor
		// removes enemies.
		Assert.Equal(2, LiveEnemies().Length + (enemies[0].isHit ? 1 : 0));
		Host.Key(KeyCode.Escape);
		Assert.False(GameConstants.isGamePaused);
		Host.Run(0.5f);
		Assert.NotEqual(enemy, enemies[1].transform.position);
		Assert.NotEqual(bullet, Position("Bullet(Clone)"));
	}

	[Fact]
	public void TimeBarCountsUnpausedTimeOnly()
	{
		Load("Level1");
		GameTimer timer = Find("GameTimer").GetComponent<GameTimer>();
		// The time is read in whole seconds: 3.05 seconds reads as 3, two paused seconds add
		// nothing, and one more running second gives 4.
		Host.Run(3.05f);
		Assert.Equal(3, timer.GetElapsedTime());
		Host.Key(KeyCode.Escape);
		Host.Run(2);
		Assert.Equal(3, timer.GetElapsedTime());
		Host.Key(KeyCode.Escape);
		Host.Run(1);
		Assert.Equal(4, timer.GetElapsedTime());
	}

	[Fact]
	public void HelicopterFliesItsPathAndPlaysItsSoundOnTheFirstCollisionOnly()
	{
		Load("Level1");
		Vector3 start = Position("Helicopter");
		// The drag turns the view toward the helicopter so the shots below can reach it.
		Host.Drag(Find("LookPad"), 90, 30);
		Host.Run(0.5f);
		Assert.NotEqual(start, Position("Helicopter"));
		// Two shots from the launcher on the turned view: each comes inside, the sound plays once.
		for(int shot = 0; shot < 2; shot++)
		{
			Host.Press(null, new Vector3(10, 10, 0));
			Host.Frame();
			Host.Release();
			// The newest projectile is taken, so each shot is tracked on its own.
			Transform projectile = Host.objects.Last(go => go.name == "Projectile(Clone)").transform;
			float nearest = float.MaxValue;
			for(int i = 0; i < 180; i++)
			{
				Host.Frame();
				// The closest distance over 180 frames is kept, so a projectile passing within 3.2
				// units counts as reaching the helicopter.
				nearest = System.Math.Min(nearest, (projectile.position - Position("Helicopter")).magnitude);
			}
			Assert.True(nearest < 3.2f);
			// The count stays 1 after the second shot, so the falling sound plays only on the
			// first collision.
			Assert.Equal(1, Printed("[audio] Sound/Helicopter Falling Down"));
		}
	}

	[Fact]
	public void LookPadTurnsThePlayerWithinItsLimitsByTouchAndMouse()
	{
		Load("Level1");
		Transform player = Find("Player").transform;
		Host.Drag(Find("LookPad"), 90, 30);
		float yaw = player.localEulerAngles.y;
		// A 90-pixel drag turns the yaw to somewhere between 291 and 358 degrees.
		Assert.InRange(yaw, 291, 358);
		Host.Drag(Find("LookPad"), 350, 240);
		Host.Drag(Find("LookPad"), 350, 240);
		// Two large drags push the yaw and pitch to their limits: a pitch of −70 degrees reads
		// back from localEulerAngles as 360 − 70 = 290.
		Assert.Equal(359, player.localEulerAngles.y, 2);
		Assert.Equal(360 - 70, player.localEulerAngles.x, 2);
		// While paused, dragging must not turn the player, so the yaw stays at its limit.
		GameConstants.isGamePaused = true;
		Host.Drag(Find("LookPad"), -300, 0);
		Assert.Equal(359, player.localEulerAngles.y, 2);
	}

	[Fact]
	public void Fire1LaunchesProjectilesAtMostEveryHalfSecond()
	{
		Load("Level1");
		Host.Press(null, new Vector3(10, 10, 0));
		// Holding fire for 1.2 seconds with a half-second minimum gap fires at 0, 0.5 and 1.0
		// seconds, which makes three projectiles.
		Host.Run(1.2f);
		Host.Release();
		Host.Run(1);
		Assert.Equal(3, Host.objects.Count(go => go.name == "Projectile(Clone)"));
	}

	[Fact]
	public void MissionArrowBobsAtTheMissionsArrowPosition()
	{
		// Mission 2 places the arrow at arrowPosition2.
		GameConstants.missionNo = 2;
		Load("Level1");
		Vector3 spot = Position("arrowPosition2");
		// A precision of 0 compares to whole units, so the bob is checked as start, start + 5 at
		// half a second, and start again at one second.
		Assert.Equal(spot.y, Position("Arrow").y, 0);
		Assert.Equal(spot.z, Position("Arrow").z);
		Host.Run(0.5f);
		Assert.Equal(spot.y + 5, Position("Arrow").y, 0);
		Host.Run(0.5f);
		Assert.Equal(spot.y, Position("Arrow").y, 0);
	}

	[Fact]
	public void WeaponOnDisplayTurns()
	{
		Load("WeaponSelectionScene");
		Host.Run(1);
		Assert.Equal(15.5f, Find("Weapon").transform.localEulerAngles.y, 2);
	}

	[Fact]
	public void HudTexturesScaleToTheScreen()
	{
		// The screen size is set before Load, so the HUD insets are computed for 1600×960.
		Screen.width = 1600;
		Screen.height = 960;
		Load("Level1");
		Rect inset = Find("HUD").GetComponent<GUITexture>().pixelInset;
		Assert.Equal(new[] { -800f, 360, 320, 120 }, new[] { inset.x, inset.y, inset.width, inset.height });
		Assert.Equal(1460, Find("LookPad").GetComponent<GUITexture>().pixelInset.width, 2);
	}
}
