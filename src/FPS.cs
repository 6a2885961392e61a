using UnityEngine;
using System.Collections;

/// <summary>
/// The weapon the player holds: fires where the player taps, pauses on the back key, runs the
/// mission time bar and moves the player from one objective to the next.
/// </summary>
public class FPS : MonoBehaviour {

	public GameObject bullet_prefab;
	public GameObject player;
	public AreaManager areaManager;
	// enemies to kill in each mission, from mission 1
	public int[] missionEnemies;
	public int noOfObjectives = 3;
	public int nextPlayerPathNumber;
	public float missionTime = 180;
	public bool isbulletCamera, isSlowMotionBullet;

	private TextMesh pointsText;
	private GameTimer gameTimer;
	private Utils utils = new Utils();

	void Start () {
		pointsText = GameObject.Find("PointsText").GetComponent<TextMesh>();
		setPointsText(GameConstants.totalPoints);
		gameTimer = GameObject.Find("GameTimer").GetComponent<GameTimer>();
		gameTimer.SetTimeDuration(missionTime);
		gameTimer.StartTime();
		// Areas not yet active get the player too, for when they take over.
		foreach(Area area in areaManager.GetComponentsInChildren<Area>(true))
			area.SetPlayer(this);
	}

	void Update () {
		// back key pauses and resumes play
		if(utils.isBackKeyPressed())
		{
			GameConstants.isGamePaused = !GameConstants.isGamePaused;
			foreach(Area area in areaManager.GetComponentsInChildren<Area>())
			{
				if(GameConstants.isGamePaused) area.Pause();
				else area.Resume();
			}
			if(GameConstants.isGamePaused) gameTimer.Pause();
			else gameTimer.Resume();
		}
		if(Input.GetMouseButtonDown(0) && !GameConstants.isGamePaused && !GameConstants.isGameOver && GameConstants.isFireEnabled)
			Fire();
	}

	void Fire()
	{
		RaycastHit hit;
		if(!Physics.Raycast(Camera.main.ScreenPointToRay(Input.mousePosition), out hit))
			return;
		GameObject target = hit.collider.gameObject;
		if(target.tag == "EnemyHead")
		{
			// A headshot flies as a slow-motion bullet with its own camera; firing waits for it.
			GameObject ob = (GameObject)Instantiate(bullet_prefab, transform.position, transform.rotation);
			Bullet bullet = ob.GetComponent<Bullet>();
			bullet.setTargetObject(target);
			bullet.showCamera();
			isbulletCamera = true;
			isSlowMotionBullet = true;
			SetFireEnable(false);
		}
		else if(target.tag == "Enemy")
		{
			target.GetComponent<Enemy>().HitMe();
		}
		else if(target.GetComponent<JetF16>())
		{
			if(target.GetComponent<JetF16>().DoDamage()) Destroy(target);
		}
		else if(target.GetComponent<Vehicle>())
		{
			if(target.GetComponent<Vehicle>().DoDamage()) Destroy(target);
		}
		else if(target.GetComponent<OilTank>())
		{
			if(target.GetComponent<OilTank>().DoDamage()) Destroy(target);
		}
	}

	public int GetCurrentMissionStats()
	{
		return missionEnemies[GameConstants.missionNo-1];
	}

	public void cameraMovementOnCompletion()
	{
		nextPlayerPathNumber++;
		UnlockNextMission();
		iTween.MoveTo(player, iTween.Hash("path", iTweenPath.GetPath("playerPath"+nextPlayerPathNumber), "time", 3, "oncomplete", "OnObjectiveReached", "oncompletetarget", gameObject));
	}

	// The player stands at the next objective: play goes on.
	void OnObjectiveReached()
	{
		GameConstants.isGameOver = false;
	}

	public void missionSuccessfull()
	{
		UnlockNextMission();
		Achievements.SetTime(gameTimer.GetElapsedTime());
		StartCoroutine(ReturnToMenu());
	}

	IEnumerator ReturnToMenu()
	{
		yield return new WaitForSeconds(2);
		GameConstants.Reset();
		GameConstants.isReturnFromGP = true;
		Application.LoadLevel("MainMenu");
	}

	// Area has already raised missionNo to the next mission.
	void UnlockNextMission()
	{
		PlayerPrefs.SetInt("l"+GameConstants.levelNo+"m"+GameConstants.missionNo, 1);
		PlayerPrefs.Save();
	}

	public void setPointsText(int points)
	{
		pointsText.text = points.ToString();
	}

	public void SetFireEnable(bool enable)
	{
		GameConstants.isFireEnabled = enable;
	}

	public void shakeHelicopter()
	{
		StartCoroutine(Shake());
	}

	// Moves the view a little off and back for about half a second.
	IEnumerator Shake()
	{
		Transform view = Camera.main.transform;
		Vector3 rest = view.localPosition;
		for(int i = 0; i < 6; i++)
		{
			view.localPosition = rest + new Vector3(i % 2 == 0 ? 0.2f : -0.2f, 0.1f, 0);
			yield return new WaitForSeconds(0.08f);
		}
		view.localPosition = rest;
	}
}
