// Stand-in for the Detonator explosion effect: prints the explosion it shows.
using UnityEngine;

public class DetonatorForce : MonoBehaviour
{
	public float power, radius;

	void Start() { Debug.Log("[Detonator] explosion at " + transform.position); }
}
