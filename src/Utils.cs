/*
 * Static helpers that scale layout values from an 800x480 or 960x640 design to the current screen,
 * plus network and back-key checks.
 */
using UnityEngine;

public class Utils
{

	public Utils ()
	{
	}
	/// <summary>
	/// Scales an x from an 800-wide design to screen pixels; e.g. 400 on a 1280-wide screen gives
	/// 640. getY does the same against 480 for height.
	/// </summary>
	public static float getX(float valX){
		float per=(valX/ 800) * 100;

		float val=(per/100) * Screen.width;
		return val;
	}
	
	public static float getY(float valY){
		
		float per=(valY/ 480) * 100;
		
		float val=(per/100) * Screen.height;
		return val;
	}
	public bool isBackKeyPressed()
	{
		return Input.GetKeyDown(KeyCode.Escape);
	}
	
	public static float percX(float valX){
		
		float per=(valX/ 800) * 100;
		
		float val=(per/100) * Screen.width;
		return val;
	}
	
	public static float percY(float valY){
		
		float per=(valY/ 480) * 100;
		
		float val=(per/100) * Screen.height;
		return val;
	}
	
	//multicam vector3
	public static Vector3 getVector3(Vector3 vect)
	{
		// Multiplies x by the screen aspect over the 800x480 aspect; e.g. 1280x720 gives
		// (16/9)/(5/3) ≈ 1.067.
		vect.x=((vect.x*480f/800f)*Screen.width/(Screen.height));
		return vect;
	}
	
	//for multires scaling
	public static void makeMultiresObject(Transform obj){
		float val=obj.localScale.x;
		float val2=obj.localScale.y;
		
		// The factor is the screen aspect over the 960x640 aspect of 1.5; e.g. 1280x720 gives
		// about 1.185. Only the x scale and x position change.
		float valuer=val*640f/960f*Screen.width/Screen.height;
		float valuer2=val2*960f/640f*Screen.width/Screen.height;
		
		obj.localScale=new Vector3(valuer,obj.localScale.y,obj.localScale.z);
		
		float val3=obj.localPosition.x *640f/960f*Screen.width/Screen.height;
		
		Vector3 p=new Vector3(val3,obj.localPosition.y,obj.localPosition.z);
		
		obj.localPosition=p;
	}
	
	public static float getMultiObjectX(Transform obj){
		
		float val=obj.localScale.x;
		
		
		float valuer=val*640f/960f*Screen.width/Screen.height;
		
		return valuer;
	}
	
	
	public static float getMultiObjectY(Transform obj){
		
		float val=obj.localScale.y;
		
		
		// Unlike the x version, this multiplies by 1.5 times the aspect.
		float valuer=val*960f/640f*Screen.width/Screen.height;
		
		return valuer;
	}
	
	public static float getMultiObjPosX(float x){
		float val3=x *640f/960f*Screen.width/Screen.height;
		return val3;
	}
	
	
	
	public static bool isInternetConnected(){
		if((Application.internetReachability==NetworkReachability.ReachableViaCarrierDataNetwork||Application.internetReachability==NetworkReachability.ReachableViaLocalAreaNetwork)){
			return true;
		}
		else{
			return false;
			
		}
	}
	

	
	
}
