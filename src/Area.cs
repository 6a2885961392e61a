/*
 * Spawns enemies along the iTweenPath children under "Paths", with no more than one living enemy
 * per path. Two Timer objects, cloned from the object tagged "Timer", pace the work: one for
 * spawning and one for choosing an enemy to fire. Each Update spawns enemies, then sweeps for hit
 * enemies to free their paths, count the kills and schedule their removal, then may order one
 * enemy to fire. The static totals are shared by every Area and reset in each Start. When kills
 * reach player.GetCurrentMissionStats(), GameOverDone waits, ends the game and activates the next
 * sibling area. Spawning waits until SetPlayer has supplied a player.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class Area : MonoBehaviour {

	/// <summary>
	/// Upper limit on enemies alive at once, and on spawn attempts per spawn tick.
	/// </summary>
	public int maxEnemyCount = 1;
	public int maxEnemyFireCount = 1;
    public enum AreaType {EnemyWithGUN, EnemyWithBazzuka};
	public AreaType areaType;
    
    
    private FPS player;
	private iTweenPath[] paths;
	private Transform enemyGameObject;
	private Transform pathGameObject;
	private GameObject prefab_timer;
	private ArrayList enemyArray;
	public GameObject enemy_prefab;
	public GameObject previous_enemy_prefab;
	private int random;
	private float time;
    /// <summary>
    /// Enemies ordered to fire and not yet hit. Because firing is only ordered while this is below
    /// 1, at most one enemy is firing at a time.
    /// </summary>
    public int currentEnemyFireCount;

	private Timer enemyGenerationTimer;
	private Timer enemyFireTimer;
	/// <summary>
	/// Boxed path indices of living enemies; Contains and Remove match boxed ints by value.
	/// </summary>
	private ArrayList busyPathArray;
    public static int TotalEnemiesGenerated=0;
    public static int TotalEnemiesKilled=0;

	private AreaManager AreaMan;
	void Start () {

		// The parent object must carry an AreaManager, because AreaSelected drives it.
		AreaMan = this.transform.parent.GetComponent<AreaManager>();
		TotalEnemiesKilled = 0;
		TotalEnemiesGenerated = 0;
		pathGameObject = this.transform.FindChild("Paths");
		enemyGameObject = this.transform.FindChild("EnemyObject");
		enemyArray = new ArrayList ();
		busyPathArray = new ArrayList();
		prefab_timer = GameObject.FindGameObjectWithTag("Timer");
		int childCount = pathGameObject.childCount;
		paths = new iTweenPath[childCount];

		for (int i = 0; i <childCount; i++) {
			iTweenPath ip = pathGameObject.GetChild(i).GetComponent<iTweenPath>();
			paths[i] = ip;
		}

		enemyGenerationTimer = CreateTimer (4);
		enemyGenerationTimer.StartTimer ();

		// Random.Range with ints excludes the maximum, so the first fire delay is 2 or 3 seconds.
		enemyFireTimer = CreateTimer (Random.Range(2,4));
		enemyFireTimer.StartTimer ();
	}

	public void SetPlayer(FPS p)
	{
		this.player = p;
	}

    public void ClearArea()
    {
        // Goes backwards because it removes items while iterating. Each enemy is hit and then
        // destroyed after 4 seconds.
        for (int i = enemyArray.Count - 1; i >= 0; i--)
        {
            GameObject ob = (GameObject)enemyArray[i];
            Enemy enemy = ob.GetComponent<Enemy>();
            enemy.HitMe();
            enemyArray.Remove(ob);
            Object.Destroy(ob,4);
        }
    }


    public void Pause()
    {
        enemyGenerationTimer.pause();
        enemyFireTimer.pause();

        for (int i = 0; i < enemyArray.Count; i++)
        {
            GameObject ob = (GameObject)enemyArray[i];
            Enemy enemy = ob.GetComponent<Enemy>();
            enemy.Pause();
        }
    }

    public void Resume()
    {

        enemyGenerationTimer.resume();
        enemyFireTimer.resume();

        for (int i = 0; i < enemyArray.Count; i++)
        {
            GameObject ob = (GameObject)enemyArray[i];
            Enemy enemy = ob.GetComponent<Enemy>();
            enemy.Resume();
        }
    }


	void Update () {
		if (!GameConstants.isGameOver) {

            //enemy generation
			if (enemyGenerationTimer.Toggle() && player != null) {
				// Stops when the live count reaches maxEnemyCount or the mission target is
				// reached. A roll that lands on a busy path uses up an attempt, so with 3 paths
				// and 2 of them busy a tick may spawn nothing.
				for (int i = 0; i < maxEnemyCount && (enemyArray.Count < maxEnemyCount && TotalEnemiesGenerated < player.GetCurrentMissionStats()); i++) {
					random = UnityEngine.Random.Range (0, paths.Length);
					if (!busyPathArray.Contains (random)) {
						GameObject ob = (GameObject)Instantiate (enemy_prefab, enemy_prefab.transform.position, Quaternion.identity);
						Enemy enemy = ob.GetComponent<Enemy> ();
						enemy.SetArea (this.transform.GetComponent<Area> ());
						enemy.SetType (areaType);
						enemy.SetPathPoints (iTweenPath.GetPath (paths [random].name));
						enemy.SetPathNo (random);
						enemyArray.Add (ob);
						busyPathArray.Add (enemy.GetPathNo ());
				        TotalEnemiesGenerated++;
					}
				}
			}


            //enemy detect hit

			for (int i = 0; i < enemyArray.Count; i++) {
				GameObject ob = (GameObject)enemyArray [i];
				Enemy enemy = ob.GetComponent<Enemy> ();
				if (enemy.isHit) {
					busyPathArray.Remove (enemy.GetPathNo ());
					enemyArray.Remove (ob);
					currentEnemyFireCount--;
				    TotalEnemiesKilled++;
				    GameConstants.totalKills++;
				    Achievements.SetKills(GameConstants.totalKills);

				    // Random.Range(1,3) gives 1 or 2, which picks one of two death sounds.
				    AudioClip impactSound = (AudioClip)Resources.Load("Sound/EnemyDeathSound"+UnityEngine.Random.Range(1,3), typeof(AudioClip));
                    ob.audio.PlayOneShot(impactSound);
                    print("death sound");

                    if (currentEnemyFireCount < 0)
                    {
                        currentEnemyFireCount = 0;
                    }

                    // Headshot victims stay in the scene 6 seconds, others 3.
                    if (enemy.isHitInHead)
                    {
                        Object.Destroy(ob, 6f);
                    }
                    else
                    {
                        Object.Destroy(ob, 3f);
                    }

					if (TotalEnemiesKilled >= player.GetCurrentMissionStats()) {
						StartCoroutine(GameOverDone());
					}
				}
			}

            //enemy attacking
			if (enemyFireTimer.Toggle() && enemyArray.Count >= 1 && currentEnemyFireCount <  1) {
				                
				GameObject ob = (GameObject)enemyArray [UnityEngine.Random.Range (0, enemyArray.Count)];

				// Rerolls so the same enemy is not chosen twice in a row, unless it is the only
				// one.
				while(previous_enemy_prefab == ob && enemyArray.Count > 1)
					ob = (GameObject)enemyArray [UnityEngine.Random.Range (0, enemyArray.Count)];

                Enemy enemy = ob.GetComponent<Enemy>();

                //if enabled and is not firing
				if (enemy.isStartFiring && !enemy.isFiring) {
					// The fire timer restarts with a new 2–3 second duration only when an order is
					// actually given.
					enemyFireTimer.reset();
					enemyFireTimer.SetTimeDuration (Random.Range (2, 4));
					enemyFireTimer.StartTimer ();

					previous_enemy_prefab = ob;
					currentEnemyFireCount++;
					enemy.Fire();
				}
			}
		}
	}

	IEnumerator GameOverDone()
	{
		yield return new WaitForSeconds(3);

		GameConstants.missionNo++;
        print("Game Complete ... "); 
        // If objectives remain, the camera moves on to the next one; otherwise the mission
        // succeeds and the path counter goes back to 0.
        if (player.nextPlayerPathNumber + 1 < player.noOfObjectives)
        {
            player.cameraMovementOnCompletion();
        }
        else
        {
            player.missionSuccessfull();
            player.nextPlayerPathNumber = 0;
        }

		GameConstants.isGameOver = true;
		AreaSelected ();
    }

    /// <summary>
    /// selectedArea is 1-based, so after the increment only child selectedArea-1 stays active.
    /// Going from 1 to 2 leaves child 1 on and all others off. Each child is switched on first,
    /// then switched off if it is not the selected one.
    /// </summary>
    void AreaSelected ()
	{
		AreaMan.selectedArea++;

		for (int i=0; i<AreaMan.transform.childCount; i++) {

			AreaMan.transform.GetChild(i).gameObject.SetActive(true);
			if(AreaMan.selectedArea-1 != i)
			AreaMan.transform.GetChild(i).gameObject.SetActive(false);
		}
	}
	
    /// <summary>
    /// Clones the timer prefab at the origin and sets its duration; the caller must still call
    /// StartTimer.
    /// </summary>
    private Timer CreateTimer(int delay_)
    {
        GameObject go = (GameObject)Instantiate(prefab_timer, Vector3.zero, Quaternion.identity);
        Timer timer = (Timer)go.GetComponent<Timer>();
        timer.SetTimeDuration(delay_);
        return timer;
    }
}
