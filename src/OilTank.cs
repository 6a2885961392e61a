using UnityEngine;

public class OilTank : MonoBehaviour {
	private int damage = 0;
	// Use this for initialization
	void Start () {
	
	}
	
	/// <summary>
	/// Returns true only on the first hit, so the caller reacts once.
	/// </summary>
	public bool DoDamage(){
		damage++;
		if(damage == 1){
			return true;
		}
		return false;
	}
	// Update is called once per frame
	void Update () {
	
	}
}
