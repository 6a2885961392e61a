/*
 * Turns touch drags on an on-screen GUITexture pad into yaw and pitch for the player transform.
 * Start sizes the pad from 800x480 reference coordinates. Each unpaused Update first applies
 * rotation from the touch remembered in the previous frame, then scans the current touches to pick
 * which one, if any, lies on the pad.
 */
using UnityEngine;


public class PlayerMouseMovement : MonoBehaviour
{
	public Transform player;
	private GameObject mainPlayer;
	float rotationX = 0F ;
	float rotationY = 0F ;
	Vector3 currentPosition;
	Vector3 lastPosition ;
	private bool isJoyStickRotationTouched = false;
	private Touch touchToWatch;
	
	public float minX = 290.0F;
	public float maxX = 359.0F;
	public float minY = -80.0F;
	public float MaxY = 70.0F;
	public float rotationSpeed = 10;
	public int invertPitch = 1;
	
	void Start()
	{
		mainPlayer = GameObject.FindGameObjectWithTag("Player");
		guiTexture.pixelInset = new Rect(Utils.getX(-478.39f),Utils.getY(-240.3f),Utils.getX(730f),Utils.getY(483.8f));
		
	}
	
	void Update()
	{
		if(GameConstants.isGamePaused || GameConstants.isGameOver ){
			return;
		}
		if(player)
		{
			// Zeroes the roll each frame so only pitch and yaw remain.
			player.transform.localEulerAngles = new Vector3(player.transform.localEulerAngles.x,player.transform.localEulerAngles.y,0);
		}
		if (isJoyStickRotationTouched)
		{
			if  (touchToWatch.phase == TouchPhase.Moved) {
				// The two negations cancel, so a drag adds deltaPosition.x × invertPitch ×
				// rotationSpeed × deltaTime; e.g. 6 px at speed 10 and 0.02 s adds 1.2°. rotationX
				// starts at 0, so the clamp lifts it to 290 on the first move.
				rotationX -= touchToWatch.deltaPosition.x * -invertPitch * rotationSpeed * Time.deltaTime;
				rotationY -= touchToWatch.deltaPosition.y *-invertPitch * rotationSpeed * Time.deltaTime;
				rotationY = Mathf.Clamp(rotationY, minY, MaxY);
				rotationX = Mathf.Clamp (rotationX, minX, maxX);
				player.transform.localEulerAngles = new Vector3(-rotationY, rotationX, 0);
			}
		}
		
		if (Input.touchCount > 0) {
			bool isJoyStick = false;
			
			Touch t=new Touch();//local variable initialization
			// If several touches hit the pad, the last one found is kept.
			for (int i=0; i<Input.touchCount; i++) {
				
				if (guiTexture != null) {
					if (guiTexture.HitTest (Input.GetTouch(i).position)) {
						
						isJoyStick = true; 
						t=Input.GetTouch(i);
					}
				} 
			}
			if(isJoyStick==false){
				
				isJoyStickRotationTouched=false;
			}else {
				isJoyStickRotationTouched=true;
				touchToWatch=t;
			}
			
		}
		if(Input.touchCount==0){
			isJoyStickRotationTouched=false;         
		}
	}
}
