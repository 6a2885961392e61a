/*
 * Mouse counterpart of the touch pad: pressing the left button on the GUITexture arms rotation,
 * and while armed and over the pad, each frame's cursor movement turns the player, clamped to the
 * same yaw and pitch ranges.
 */
using UnityEngine;


public class PlayerMouseMovementMouse : MonoBehaviour
{
	public Transform player;
	private GameObject mainPlayer;
	float rotationX = 0F ;
	float rotationY = 0F ;
	Vector3 currentPosition;
	Vector3 lastPosition ;
	private bool isJoyStickRotationTouched = false;
	
	public float minX = 290.0F;
	public float maxX = 359.0F;
	public float minY = -80.0F;
	public float MaxY = 70.0F;
	public float rotationSpeed = 10;
	public int invertPitch = 1;
	
	void Start()
	{
		mainPlayer = GameObject.FindGameObjectWithTag("Player");
		
	}
	
	void Update()
	{
		if(GameConstants.isGamePaused || GameConstants.isGameOver ){
			return;
		}
		player.transform.localEulerAngles = new Vector3(player.transform.localEulerAngles.x,player.transform.localEulerAngles.y,0);
		if (Input.GetMouseButtonDown (0))
		{
			if (guiTexture!=null)
			{
				if(guiTexture.HitTest(Input.mousePosition))
				{
					isJoyStickRotationTouched=true;
				}
			}
		}
		else if(Input.GetMouseButtonUp (0))
		{
			isJoyStickRotationTouched=false;
			// A zero vector marks "no previous position", so the next drag frame starts with a
			// zero delta instead of a jump.
			lastPosition =new Vector3 (0,0,0);
		}
		if (isJoyStickRotationTouched && guiTexture!=null  && guiTexture.HitTest(Input.mousePosition))
		{
			currentPosition = Input.mousePosition;
			if(lastPosition ==new Vector3 (0,0,0))
			{
				lastPosition =currentPosition;
				
			}
			// Frame-to-frame cursor delta; e.g. a 5 px move right with invertPitch 1, speed 10 and
			// 0.02 s adds 1° of yaw.
			Vector3 d = currentPosition - lastPosition;
			lastPosition = currentPosition;
			rotationX += d.x * invertPitch * rotationSpeed * Time.deltaTime;
			// The negations cancel, so upward movement raises rotationY, which is applied as
			// negative pitch.
			rotationY -= d.y * -invertPitch * rotationSpeed * Time.deltaTime;
			rotationY = Mathf.Clamp(rotationY, minY, MaxY);
			rotationX = Mathf.Clamp (rotationX, minX, maxX);
			player.transform.localEulerAngles = new Vector3(-rotationY, rotationX, 0);
		}
	}
}
