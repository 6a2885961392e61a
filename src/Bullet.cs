/*
 * A homing projectile that turns toward its target every frame and, on striking an enemy, scores a
 * headshot. setTargetObject stores the target and finds the FPS player through
 * GameConstants.SelectedWeaponName, and showCamera turns on the bullet's child camera objects and
 * records its rotation. On an enemy hit, OnCollisionEnter kills the enemy, adds 50 points and
 * saves them, and spawns blood. It then animates "HeadshotText", whose last fade calls
 * EnableFiring to give firing back to the player and destroy the bullet. Touching anything that is
 * not an enemy destroys the bullet at once.
 */
using System;
using UnityEngine;

public class Bullet : MonoBehaviour {

	private Camera cam;
	private GameObject targetEnemy;

	/// <summary>
	/// Set on the first enemy hit, so steering and further collision handling stop.
	/// </summary>
	private bool isDestroyMe = false;
	/// <summary>
	/// Update adds 0.5 per frame while this is below 23.
	/// </summary>
	private float speed = 23;
	private AudioSource audio_fire;
	private AudioClip sound_headHit;
	private GameObject headHit;
	private Quaternion bulletPreviousRotation;
	private int totalComponents;
	private Component[] components ; 

    private FPS player;

	// Use this for initialization
	void Start () {
		// Child index 1 must hold the bullet camera.
		cam = (Camera)transform.GetChild (1).GetComponent<Camera> ();
		
		sound_headHit = (AudioClip)Resources.Load("Sound/head hit", typeof(AudioClip));
		audio_fire = gameObject.AddComponent<AudioSource>();
		audio_fire.clip = sound_headHit;
		audio_fire.playOnAwake = false;
		audio_fire.Stop();
		audio_fire.loop = false;
		audio_fire.volume = 1;
		audio_fire.rolloffMode = AudioRolloffMode.Linear;
	}

	// Update is called once per frame
	void Update () {

        if ((!isDestroyMe) && targetEnemy)
        {
            transform.LookAt(targetEnemy.transform);

            // Velocity is zeroed while the game is paused or over, which freezes the bullet in
            // flight.
            if (GameConstants.isGamePaused || GameConstants.isGameOver)
            {
                rigidbody.velocity = transform.TransformDirection(new Vector3(0, 0, 0));
            }
            else
            {

                rigidbody.velocity = transform.TransformDirection(new Vector3(0, 0, speed));

                if (speed < 23)
                {
                    speed += 0.5F;
                }
            }
            
        }
	}

	public void showCamera()
	{
		transform.GetChild(2).gameObject.SetActive(true);
		transform.GetChild(1).gameObject.SetActive(true);
		// This rotation is put back on impact, before the bullet steps back.
		bulletPreviousRotation = transform.rotation;
	}

	public void setTargetObject(GameObject obj)
	{
		targetEnemy = obj;
        player = GameObject.Find(GameConstants.SelectedWeaponName).gameObject.GetComponent<FPS>();	   
	}

	void OnCollisionEnter(Collision collision)
	{
		// Compares the root's tag, so a hit on any collider inside an enemy counts.
		if ( !isDestroyMe && collision.collider.transform.root.tag == "Enemy")
		{
			isDestroyMe = true;

            audio.PlayOneShot(sound_headHit);
			rigidbody.isKinematic = true;

			// Without a target, the hit only strips the bullet's meshes below.
			if (targetEnemy)
			{
			    GameConstants.totalHeadshots++;
			    Achievements.SetHeadshots(GameConstants.totalHeadshots);

				transform.LookAt(targetEnemy.transform);
				transform.rotation = bulletPreviousRotation;
				// Steps back 4 units along the restored forward axis.
				transform.Translate(0,0,-4);
				
				Enemy enemy = ((Enemy)targetEnemy.transform.root.GetComponent("Enemy"));
				enemy.isHitInHead = true;
                enemy.HitMe();

                AudioClip impactSound = (AudioClip)Resources.Load("Sound/EnemyDeathSound" + UnityEngine.Random.Range(1, 3), typeof(AudioClip));
				audio.PlayOneShot(impactSound);
	            GameConstants.totalPoints+=50;

				PlayerPrefs.SetInt ("points", GameConstants.totalPoints);
			    PlayerPrefs.Save();

                UpdateScore(player);
				// Drag 5 on every rigidbody in the enemy hierarchy slows its fall.
				components = targetEnemy.transform.root.GetComponentsInChildren<Rigidbody>();
				totalComponents = components.Length;
				for(int i=0;i<totalComponents;i++)
				{
					((Rigidbody)components[i]).rigidbody.drag=5;
				}
		
				GameObject blood = (GameObject)Instantiate(Resources.Load("Models/BulletImpacts/Resources/effects/impactBlood"),targetEnemy.transform.position,Quaternion.identity);
				// Slows the first child particle system to a tenth of its speed.
				blood.transform.GetChild(0).GetComponent<ParticleSystem>().playbackSpeed = 0.1f;
				blood.transform.LookAt(transform);
				blood.particleSystem.Play();

				Destroy(blood, 2);
				player.isbulletCamera=false;
				player.isSlowMotionBullet = false;
				
				headHit = GameObject.Find("HeadshotText").gameObject;	
	
				iTween.FadeTo(headHit , iTween.Hash("alpha",0,"amount",1));
				// The text rises 2 units over 3 seconds after a 0.1 second delay; EnableFiring
				// later undoes the rise.
				iTween.MoveTo(headHit, iTween.Hash("delay", 0.1f , "y", headHit.transform.position.y + 2, "time",3)); 
				// This fade starts at 2.7 seconds, and its oncomplete calls EnableFiring on this
				// bullet, which ends the sequence.
				iTween.FadeTo(headHit, iTween.Hash("delay", 2.7f,"alpha",1,"amount",0,"oncomplete","EnableFiring","oncompletetarget",gameObject));

				// Pushes the target along the bullet's forward axis.
				targetEnemy.rigidbody.AddForce(transform.TransformDirection(0,0,5000));
			}

			if(transform.FindChild("Smoke"))
			Destroy(transform.FindChild("Smoke").gameObject);

            // Hides the bullet by destroying each object in its hierarchy that carries a
            // MeshRenderer.
            MeshRenderer[] components_bullet = GetComponentsInChildren<MeshRenderer>();
			for(int i=0;i<components_bullet.Length;i++)
			{
				Destroy(((MeshRenderer)components_bullet[i]).gameObject);
			}

		}
        else if (!isDestroyMe)
        {
            // Any other first contact removes the bullet at once.
            Destroy(transform.gameObject);
        }
    }




    private void UpdateScore(FPS player)
    {
        player.setPointsText(GameConstants.totalPoints);
    }



    /// <summary>
    /// Only reached through the iTween callback set above. It restores the text, gives firing back
    /// to the player, and destroys the bullet.
    /// </summary>
    public void EnableFiring()
	{
        if (headHit)
        {
            // Moves the text back down the 2 units it rose.
            headHit.transform.position = new Vector3(headHit.transform.position.x, headHit.transform.position.y - 2, headHit.transform.position.z);
        }

        if (player)
        {
            player.SetFireEnable(true);
        }

		Destroy(transform.gameObject);
    }
}
