/*
 * Moves the object along the iTween path named helipath, advancing 0.0001 per frame unless paused
 * or over and wrapping at 1. It faces a point 0.1 further along and plays its audio on the first
 * collision only.
 */
using UnityEngine;

public class ItweenMoveTest : MonoBehaviour {
	
	private float percentage = 0.0f;
	private Vector3[] path;
	public AudioClip sound_helicopterFallingDown;
	
	private bool isHeliCollided;
	// Use this for initialization
	void Start () {
		
		path = iTweenPath.GetPath("helipath");
	}
	
	// Update is called once per frame
	void Update () {
		if(!GameConstants.isGamePaused && !GameConstants.isGameOver)
		{
			iTween.PutOnPath(transform.gameObject, path, percentage);
			percentage += 0.0001f;
		}
		transform.LookAt(iTween.PointOnPath(path, percentage+0.1f));
		
		if(percentage>= 1) percentage = 0;
	}
	
	
	void OnCollisionEnter(Collision collision) 
	{
		
		if(!this.isHeliCollided)
		{
			this.audio.Play();	
			this.isHeliCollided=true;
		}
		
	}
}
