using UnityEngine;
using System.Collections;

/// <summary>
/// Walks its path, then fires when its Area lets it: a bazooka enemy launches a missile at the
/// player, a gun enemy shoots.
/// </summary>
public class Enemy : MonoBehaviour {

	public bool isHit, isHitInHead, isStartFiring, isFiring;
	public GameObject missile_prefab;
	public AudioClip sound_fire;
	// seconds to walk the whole path, and seconds one shot lasts
	public float walkTime = 4;
	public float fireTime = 2;

	private Area area;
	private Area.AreaType type;
	private Vector3[] pathPoints;
	private int pathNo;
	private float percentage;
	private bool isPaused;

	public void SetArea(Area area) { this.area = area; }
	public void SetType(Area.AreaType type) { this.type = type; }
	public void SetPathPoints(Vector3[] points) { pathPoints = points; }
	public void SetPathNo(int pathNo) { this.pathNo = pathNo; }
	public int GetPathNo() { return pathNo; }

	void Update () {
		if(isPaused || isHit || isStartFiring)
			return;
		percentage += Time.deltaTime / walkTime;
		iTween.PutOnPath(gameObject, pathPoints, percentage);
		// At the end of its path the enemy stands and may fire.
		if(percentage >= 1)
			isStartFiring = true;
	}

	public void Fire()
	{
		isFiring = true;
		if(type == Area.AreaType.EnemyWithBazzuka)
		{
			GameObject ob = (GameObject)Instantiate(missile_prefab, transform.position, Quaternion.identity);
			Missile missile = ob.GetComponent<Missile>();
			missile.setPlayer(GameObject.Find(GameConstants.SelectedWeaponName).GetComponent<FPS>());
			missile.setTargetObject(GameObject.FindGameObjectWithTag("PlayerCollider"));
		}
		else
		{
			audio.PlayOneShot(sound_fire);
		}
		StartCoroutine(FireOver());
	}

	IEnumerator FireOver()
	{
		yield return new WaitForSeconds(fireTime);
		isFiring = false;
		// A kill may have lowered the count already.
		if(area.currentEnemyFireCount > 0)
			area.currentEnemyFireCount--;
	}

	public void HitMe() { isHit = true; }
	public void Pause() { isPaused = true; }
	public void Resume() { isPaused = false; }
}
