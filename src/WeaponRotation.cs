/*
 * Spins the object speed degrees about its local Y axis every frame.
 */
using UnityEngine;

public class WeaponRotation : MonoBehaviour
{

	public float speed=0.5f;
	void Start ()
	{
	
	}
	void Update ()
	{
		transform.Rotate(0f,speed,0f);
	
	}
}
