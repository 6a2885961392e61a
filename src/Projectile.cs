/*
 * While Fire1 is held, spawns a copy of projectile at most every 0.5 s, moving 5 units per second
 * along this object's forward axis.
 */
using UnityEngine;

public class Projectile : MonoBehaviour
{
	public GameObject projectile;
	float fireRate = 0.5F;
	internal float nextFire;
	float speed = 5.0F;

	void Start ()
	{	
	}
	
	void Update()
	{
		if (Input.GetButton  ("Fire1") && Time.time > nextFire)
		{
			nextFire = Time.time + fireRate;
			GameObject instance = (GameObject)Instantiate(projectile, transform.position, transform.rotation);
			instance.rigidbody.velocity=transform.TransformDirection (new Vector3(0,0,speed));
			Physics.IgnoreCollision(instance.collider, transform.root.collider);
		}
	}
}
