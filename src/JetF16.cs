using UnityEngine;

public class JetF16 : MonoBehaviour 
{
	private int damage;

	// Use this for initialization
	void Start () 
	{
		
	}
	
	/// <summary>
	/// Returns true only on the third hit; later hits return false again.
	/// </summary>
	public bool DoDamage()
	{
		damage++;
		if(damage==3)
			return true;
		else
			return false;
			
	}
	
	// Update is called once per frame
	void Update () {
		
	}
}
