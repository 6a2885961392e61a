// Stand-in for the game's Unity scenes, not the scenes themselves: builds in code just the
// objects, names, tags, components and field values the scripts look up, with blank
// placeholders for art and sound.
using UnityEngine;

public static class Scenes
{
	public static string[] names = { "Loading", "MainMenu", "MoreScene", "WeaponSelectionScene", "Level1", "Level2", "Level3", "Level4" };

	public static void Build(string name)
	{
		switch(name)
		{
			case "Loading": Loading(); break;
			case "MainMenu": MainMenu(); break;
			case "MoreScene": Store(); break;
			case "WeaponSelectionScene": Make("Weapon").AddComponent<WeaponRotation>(); break;
			default: Level(); break;
		}
	}

	static GameObject Make(string name, GameObject parent = null, string tag = "Untagged", float x = 0, float y = 0, float z = 0)
	{
		GameObject go = new GameObject(name);
		go.tag = tag;
		if(parent) go.transform.SetParent(parent.transform);
		go.transform.localPosition = new Vector3(x, y, z);
		return go;
	}

	static Sprite Art(string path) { return (Sprite)Resources.Load(path, typeof(Sprite)); }
	static AudioClip Sound(string path) { return (AudioClip)Resources.Load(path, typeof(AudioClip)); }

	static DialogButton Button(string name, GameObject parent, int tagging, string art)
	{
		GameObject go = Make(name, parent, "Button");
		DialogButton button = go.AddComponent<DialogButton>();
		button.Tagging = tagging;
		button.normalSprite = go.AddComponent<SpriteRenderer>().sprite = Art(art);
		button.selectedSprite = Art(art + "_selected");
		button.disabledSprite = Art(art + "_disabled");
		return button;
	}

	static void Path(string name, GameObject parent, params Vector3[] nodes)
	{
		Make(name, parent).AddComponent<iTweenPath>().nodes = nodes;
	}

	static void Loading()
	{
		GameObject loading = Make("Loading");
		loading.AddComponent<SpriteRenderer>();
		for(int i = 1; i <= 3; i++) Make("Block" + i, loading);
		loading.AddComponent<LoadingScript>();
	}

	static void MainMenu()
	{
		Make("Logo").AddComponent<SpriteRenderer>();
		Make("Music").AddComponent<AudioSource>().clip = Sound("Sound/Menu Music");
		GameObject menu = Make("MenuSelectionGUI");
		foreach(string name in new[] { "PlayButton", "MoreButton", "StatsButton", "StoreButton", "RateUsButton", "FacebookLikeButton", "AchievementButton", "GameCenterLogin" })
			Button(name, menu, 0, "Images/Menu/" + name);
		GameObject weapons = Make("WeaponSelectionGUI");
		Button("GameStartButton", weapons, 0, "Images/Menu/GameStartButton");
		Button("BackButton", weapons, 0, "Images/Menu/BackButton");
		MainMenuScript script = Make("MainMenu").AddComponent<MainMenuScript>();
		script.levelArray = new GameObject[4];
		script.shipsArray = new GameObject[4];
		script.briefArray = new GameObject[4];
		script.recomendArray = new GameObject[4];
		for(int n = 1; n <= 4; n++)
		{
			GameObject box = script.levelArray[n - 1] = Make("LevelBox" + n, weapons);
			Button("LevelButton" + n, box, n, "Images/LevelSelection/level" + n);
			Button("LevelSelected" + n, box, n, "Images/LevelSelection/level" + n + "_border").gameObject.SetActive(false);
			GameObject missions = Make("Missions" + n, box);
			for(int m = 1; m <= 3; m++)
				Button("Mission" + n + "_" + m, missions, m, "Images/MissionSelection/level" + n + "unlock");
			GameObject ship = script.shipsArray[n - 1] = Make("Ship" + n, weapons);
			Make("ShipModel" + n, ship).AddComponent<SpriteRenderer>().sprite = Art("Images/Ships/ship" + n);
			if(n > 1) Make("ShipLock" + n, ship).AddComponent<SpriteRenderer>().sprite = Art("Images/Ships/lock");
			script.briefArray[n - 1] = Make("Brief" + n, weapons);
			script.briefArray[n - 1].AddComponent<SpriteRenderer>().sprite = Art("Images/Briefs/brief" + n);
			script.recomendArray[n - 1] = Make("Recommend" + n, weapons);
			script.recomendArray[n - 1].AddComponent<SpriteRenderer>().sprite = Art("Images/Recommend/weapon" + n);
			if(n > 1)
			{
				ship.SetActive(false);
				script.briefArray[n - 1].SetActive(false);
				script.recomendArray[n - 1].SetActive(false);
			}
		}
		GameObject locked = Make("LockedMissionDialog");
		Button("lockedMissionOkButton", locked, 0, "Images/Dialogs/ok").tag = "Untagged";
		GameObject rating = Make("RatingDialog");
		foreach(string name in new[] { "button_likeit", "button_notnow", "button_bug" })
			Button(name, rating, 0, "Images/Dialogs/" + name).tag = "Untagged";
	}

	static void Store()
	{
		Make("HUDCamera", null, "HUDCamera").AddComponent<Camera>();
		Make("text_total_cash").AddComponent<TextMesh>();
		Button("Back Btn", null, 0, "Images/Store/back").tag = "Untagged";
		GameObject offers = Make("Offers");
		for(int i = 1; i <= 5; i++) Button("Offer" + i, offers, i, "Images/Store/offer" + i).tag = "Untagged";
		Make("Store").AddComponent<MoreScene>().offerButtons = offers;
	}

	static void Level()
	{
		GameObject detonator = Make("Detonator");
		detonator.AddComponent<DetonatorForce>();

		GameObject missile = Make("Missile");
		missile.AddComponent<Rigidbody>().isKinematic = true;
		missile.AddComponent<Collider>().radius = 0.3f;
		Make("MissileMesh", missile).AddComponent<MeshRenderer>();
		Make("MissileCamera", missile).AddComponent<Camera>().gameObject.SetActive(false);
		Missile missileScript = missile.AddComponent<Missile>();
		missileScript.prefab_detonator = detonator;
		missileScript.smoke_trail = Make("SmokeTrail", missile);
		missileScript.smoke_trail.SetActive(false);

		GameObject enemy = Make("Enemy", null, "Enemy");
		enemy.AddComponent<AudioSource>();
		enemy.AddComponent<Rigidbody>().isKinematic = true;
		enemy.AddComponent<Collider>().radius = 0.8f;
		Enemy enemyScript = enemy.AddComponent<Enemy>();
		enemyScript.missile_prefab = missile;
		enemyScript.sound_fire = Sound("Sound/Enemy Gun Fire");
		GameObject head = Make("EnemyHead", enemy, "EnemyHead", 0, 1.7f, 0);
		head.AddComponent<Rigidbody>().isKinematic = true;
		head.AddComponent<Collider>().radius = 0.4f;

		GameObject bullet = Make("Bullet");
		bullet.AddComponent<Rigidbody>();
		bullet.AddComponent<Collider>().radius = 0.2f;
		Make("BulletMesh", bullet).AddComponent<MeshRenderer>();
		Make("BulletCamera", bullet).AddComponent<Camera>().gameObject.SetActive(false);
		Make("BulletView", bullet).SetActive(false);
		Make("Smoke", bullet);
		bullet.AddComponent<Bullet>();

		GameObject blood = Make("impactBlood");
		blood.AddComponent<ParticleSystem>();
		Make("Drops", blood).AddComponent<ParticleSystem>();
		Resources.assets["Models/BulletImpacts/Resources/effects/impactBlood"] = blood;

		GameObject projectile = Make("Projectile");
		projectile.AddComponent<Rigidbody>();
		projectile.AddComponent<Collider>().radius = 0.2f;
		projectile.AddComponent<MeshRenderer>();
		foreach(GameObject prefab in new[] { detonator, missile, enemy, bullet, blood, projectile })
			Host.MakeAsset(prefab);

		GameObject player = Make("Player", null, "Player");
		GameObject view = Make("PlayerCamera", player, "MainCamera", 0, 1.6f, 0);
		view.AddComponent<Camera>();
		// Above the weapons, so that its slow projectiles keep out of the bullets' way.
		Make("Launcher", view, "Untagged", 0, 0.6f, 0).AddComponent<Projectile>().projectile = projectile;
		Make("PlayerCollider", player, "PlayerCollider", 0, 1, 0).AddComponent<Collider>().radius = 1;

		GameObject areas = Make("AreaManager");
		AreaManager manager = areas.AddComponent<AreaManager>();
		for(int a = 1; a <= 3; a++)
		{
			GameObject area = Make("Area" + a, areas);
			Area script = area.AddComponent<Area>();
			script.enemy_prefab = enemy;
			script.maxEnemyCount = 2;
			script.areaType = a == 2 ? Area.AreaType.EnemyWithBazzuka : Area.AreaType.EnemyWithGUN;
			GameObject paths = Make("Paths", area);
			for(int p = 1; p <= 3; p++)
				Path("a" + a + "p" + p, paths, new Vector3((p - 2) * 6, 0, 60), new Vector3((p - 2) * 6, 0, 25 + 5 * a));
			Make("EnemyObject", area);
		}

		GameObject[] weapons = new GameObject[2];
		string[] weaponNames = { "Ak47", "M4" };
		for(int i = 0; i < 2; i++)
		{
			weapons[i] = Make(weaponNames[i], view, "Untagged", 0.3f, -0.3f, 0.5f);
			FPS fps = weapons[i].AddComponent<FPS>();
			fps.bullet_prefab = bullet;
			fps.player = player;
			fps.areaManager = manager;
			fps.missionEnemies = new int[] { 2, 3, 4, 5, 6 };
			weapons[i].SetActive(false);
		}
		Make("GamePlay").AddComponent<GamePlay>().playerWeaponsArray = weapons;
		Path("playerPath1", null, new Vector3(0, 0, 0), new Vector3(0, 0, 5));
		Path("playerPath2", null, new Vector3(0, 0, 5), new Vector3(0, 0, 10));

		Make("Timer", null, "Timer").AddComponent<Timer>();
		Make("GameTimer").AddComponent<GameTimer>();
		Make("HeadshotText", null, "Untagged", 0, 4, 20).AddComponent<TextMesh>().text = "HEADSHOT";
		Make("PointsText").AddComponent<TextMesh>();

		GameObject helicopter = Make("Helicopter");
		helicopter.AddComponent<AudioSource>().clip = Sound("Sound/Helicopter Falling Down");
		helicopter.AddComponent<Collider>().radius = 3;
		helicopter.AddComponent<ItweenMoveTest>();
		// Its first leg comes toward the player along the line of fire once the view is turned up
		// and left (drag LookPad 90 30).
		Path("helipath", null, new Vector3(-20, 7, 22), new Vector3(-8, 4, 9), new Vector3(-30, 15, 0), new Vector3(-20, 7, 22));

		Make("Arrow", null, "Untagged", 0, 3, 20).AddComponent<UpDownAnimation>();
		for(int m = 1; m <= 3; m++) Make("arrowPosition" + m, null, "Untagged", 0, 3, 25 + 5 * m);

		GameObject pad = Make("LookPad", null, "Untagged", 0.5f, 0.5f, 0);
		pad.AddComponent<GUITexture>();
		pad.AddComponent<PlayerMouseMovement>().player = player.transform;
		pad.AddComponent<PlayerMouseMovementMouse>().player = player.transform;
		GameObject hud = Make("HUD", null, "Untagged", 0.5f, 0.5f, 0);
		hud.AddComponent<GUITexture>().pixelInset = new Rect(-400, 180, 160, 60);
		hud.AddComponent<MultiresolutionObject>();

		Make("JetF16", null, "Untagged", -25, 15, 60).AddComponent<JetF16>().gameObject.AddComponent<Collider>().radius = 3;
		Make("Vehicle", null, "Untagged", 20, 0, 50).AddComponent<Vehicle>().gameObject.AddComponent<Collider>().radius = 2;
		Make("OilTank", null, "Untagged", -15, 0, 40).AddComponent<OilTank>().gameObject.AddComponent<Collider>().radius = 1.5f;
	}
}
