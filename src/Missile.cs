/*
 * Steers a rigidbody projectile toward an assigned target and destroys it on contact with a player
 * collider. Flight starts only after setTargetObject, which picks the target and unfreezes the
 * rigidbody. From then on, Update re-aims and sets the velocity each frame.
 */
using UnityEngine;

public class Missile : MonoBehaviour {
	
	private float speed = 25;
	private Camera cam;
	private GameObject targetEnemy;
	/// <summary>
	/// Set on the first qualifying collision, so later contacts are ignored while destruction is
	/// pending.
	/// </summary>
	private bool isDestroyMe;
	private AudioSource audio_fire;
	private AudioClip sound_headHit;
	public GameObject prefab_detonator;
	public GameObject smoke_trail;
	private FPS player;

	void Start () {
		cam = transform.GetChild(1).GetComponent<Camera>();
		sound_headHit = (AudioClip)Resources.Load("Sound/NearExplosionA", typeof(AudioClip));
		audio_fire = gameObject.AddComponent<AudioSource>(); 
		audio_fire.clip = sound_headHit;
		audio_fire.playOnAwake = false;
		audio_fire.Stop();
		audio_fire.loop = false;
		audio_fire.volume = 1;
		audio_fire.rolloffMode = AudioRolloffMode.Linear;
		audio_fire.gameObject.SetActive(true);	
	}
	
	void Update () {
		if(!isDestroyMe && targetEnemy){
			transform.LookAt(targetEnemy.transform);
			if(GameConstants.isGamePaused || GameConstants.isGameOver){
				// While the game is paused or over, the velocity is zeroed each frame, but the
				// missile still turns to face the target.
				rigidbody.velocity = transform.TransformDirection(0, 0, 0);
			}else{
				rigidbody.velocity = transform.TransformDirection(0, 0, speed);
			}
			
		}
	}
	
	public void setTargetObject(GameObject obj){
		// The target is the parent of the passed object, so obj must have a parent transform.
		targetEnemy = obj.transform.parent.gameObject;
		transform.rigidbody.isKinematic = false;
		if(smoke_trail){
			smoke_trail.SetActive(true);
		}
	}
	
	public void setPlayer(FPS p){
		player = p;
	}
	
	void OnCollisionEnter (Collision collision) {
		if(!isDestroyMe){
			if (collision.collider.tag == "PlayerCollider") {
				if(player){
					player.shakeHelicopter();
				}
				isDestroyMe = true;
				// Played at a point rather than on audio_fire because this object is destroyed at
				// the end of this handler.
				AudioSource.PlayClipAtPoint(sound_headHit, transform.position);
				transform.rigidbody.isKinematic = true;
				if(targetEnemy){
					// DontRequireReceiver stops an error being logged when nothing on the target's
					// root handles HitMe.
					targetEnemy.transform.root.SendMessage("HitMe", SendMessageOptions.DontRequireReceiver);
					GameObject explosion = (GameObject)Instantiate(prefab_detonator, transform.position, Quaternion.identity);
					DetonatorForce script_df = explosion.GetComponent<DetonatorForce>();
					script_df.power = 0;
					script_df.radius = 0;
				}
				
				MeshRenderer[] renderers = transform.GetComponentsInChildren<MeshRenderer>();
				foreach(MeshRenderer _renderer in renderers){
					Destroy(_renderer.gameObject);
				}
				Destroy(transform.gameObject);
			}
		}
	}
}
