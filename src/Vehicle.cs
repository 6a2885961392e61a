/*
 * Counts hits; DoDamage returns true only on exactly the fifth call.
 */
using UnityEngine;

public class Vehicle : MonoBehaviour
{

	int damage=0;	

	void Start ()
	{
	
	}
	
	
	public bool DoDamage() 
	{
		damage++;
		if(damage==5)
		return true;
		return false;
	}
	
	void Update ()
	{
	
	}
}
