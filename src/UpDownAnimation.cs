/*
 * Bobs an arrow 5 units up and down forever using iTween: each 0.5 s linear move names the other
 * method as its oncomplete callback, so the two keep calling each other. OnEnable first snaps the
 * arrow to the marker for the current mission, if one exists, then starts the loop.
 */
using UnityEngine;

public class UpDownAnimation : MonoBehaviour
{
	Vector3 downPOsition;
	Vector3 upPOsition;
	
	void Start ()
	{
		downPOsition =new Vector3(transform.position.x,transform.position.y,transform.position.z);
		upPOsition =new Vector3(transform.position.x,transform.position.y+5f,transform.position.z);
	}
	
	void Update ()
	{
	
	}
	
	void ArrowUpPosition(){
		
		iTween.MoveTo(gameObject,iTween.Hash("position",upPOsition,"time",0.5f,"easetype",iTween.EaseType.linear,"oncomplete","ArrowDownPosition"));
		
	}
	void ArrowDownPosition(){
		iTween.MoveTo(gameObject,iTween.Hash("position",downPOsition,"time",0.5f,"easetype",iTween.EaseType.linear,"oncomplete","ArrowUpPosition"));
	}
	
	void  Awake(){
		
	}

	void OnEnable() 
	{	
		if( GameObject.Find("arrowPosition"+GameConstants.missionNo)){
			Transform t=GameObject.Find("arrowPosition"+GameConstants.missionNo).transform;
			
			transform.position=t.position;
			
			downPOsition =new Vector3(transform.position.x,transform.position.y,transform.position.z);
			upPOsition =new Vector3(transform.position.x,transform.position.y+5f,transform.position.z);
		}
		ArrowUpPosition();
	}	

}
