/*
 * Tracks gameplay time from Time.timeSinceLevelLoad and draws a time bar that shrinks while the
 * timer runs. Elapsed time is the current time minus start minus paused_seconds: Pause and Resume
 * add each pause's length to paused_seconds, and Increment and Decrement shift start. Without
 * SetTimeDuration, offsetx and timeDelay stay 0, so the bar never shrinks and Toggle has no
 * interval to wait.
 */
using UnityEngine;

public class GameTimer : MonoBehaviour
{
	
	private bool isStarted;
	public	bool isPaused=false;
	
	private float timeDelay;
	/// <summary>
	/// All values are seconds on the timeSinceLevelLoad scale; seconds caches the last elapsed
	/// value for paused reads, and startTime is the elapsed time at Toggle's last trigger.
	/// </summary>
	private double start=-1, startTime=-1, seconds=-1, start_paused_seconds=-1, paused_seconds=-1;
	
	
	
	// time bar variabls
	public Texture2D texture_gameplay_timebar_clock;
	public Texture2D texture_gameplay_timebar;
	public Texture2D texture_gameplay_timerbar_back;
	private Rect timebar_rect;
	private float offsetx;
	
	//constructor
	public GameTimer()
	{
		this.texture_gameplay_timebar_clock = (Texture2D) Resources.Load("GamePlay/timebar_clock",typeof(Texture2D));
		this.texture_gameplay_timebar		= (Texture2D) Resources.Load("GamePlay/timebar",typeof(Texture2D));
		this.texture_gameplay_timerbar_back = (Texture2D) Resources.Load("GamePlay/timebar_back",typeof(Texture2D));
		
		this.timebar_rect = new Rect(Utils.getX(525), Utils.getY(25), Utils.getX(this.texture_gameplay_timebar.width), Utils.getX(this.texture_gameplay_timebar.height));

	}
	
	// reset time
	public void ResetTime(){
		
		// resetting time image to original width and height
		this.timebar_rect.width = Utils.getX(this.texture_gameplay_timebar.width);
		
		// reset start time
		this.start = Time.timeSinceLevelLoad;
	}

	/// <summary>
	/// Draws at depth 2 in the order back plate, bar, clock, so each later texture is painted over
	/// the earlier ones.
	/// </summary>
	void OnGUI(){
		
		GUI.depth = 2;
		
		this.DrawBackground( 520, 20, this.texture_gameplay_timerbar_back ,-5,-5);
		
		this.DrawTimeBarBackground( 525, 25, this.texture_gameplay_timebar ,-5,-5);
		
		this.DrawBackground( 445, 0, this.texture_gameplay_timebar_clock ,-10,-10);
		
	}
	
	private void DrawBackground(float x, float y, Texture2D texture_, float offsetX, float offsetY)
	{
		// The offsets are percentages: offsetY -5 on a 40-pixel-high texture gives -2, so the
		// height passed to Utils.getY is 38.
		offsetX=texture_.width * (offsetX/100f);
		offsetY=texture_.height * (offsetY/100f);
		
		GUI.DrawTexture( new Rect((Utils.getX(x)), // x
					 			 (Utils.getY(y)), // y
					 			 (Utils.getX(texture_.width)), // width
					 			 (Utils.getY(texture_.height+offsetY))), // height
					 			 texture_
						); 

	}
	
	private void DrawTimeBarBackground(float x, float y, Texture2D texture_, float offsetX, float offsetY)
	{
		offsetX=Utils.getX(texture_.width) * (offsetX/100f);
		offsetY=Utils.getY(texture_.height) * (offsetY/100f);
		
		// While running, the width is the full scaled width minus getX(offsetx) per elapsed
		// second; a 200-pixel bar over 50 s gives offsetx 4, so after 10 s it has lost getX(4)
		// times 10. The rect's position comes from the constructor.
		if(!this.isPaused && this.isStarted)
		{
			// modify the width of texture_rect
			this.timebar_rect.width = Utils.getX(this.texture_gameplay_timebar.width) - (Utils.getX(offsetx) * (float)(Time.timeSinceLevelLoad-this.start - this.paused_seconds));
		}

		GUI.DrawTexture(timebar_rect,texture_);
		
	}
	
	 
	
	
	
	
	// resets the timer
	public void reset()
	{
		this.ResetTime();
		// Reset all variables!
		this.isStarted	= false;
	    this.isPaused   = false;
		this.start_paused_seconds = 0.0;
		this.paused_seconds       = 0.0;
		this.start = Time.timeSinceLevelLoad;
		this.startTime = 0.0;
	}
	
	// starts the timer
	public void StartTime()
	{
		this.reset();
		this.startTime = 0.0;
		this.start = Time.timeSinceLevelLoad;
		this.isStarted=true;
	}
	
	// stops the timer
	public void Pause()
	{
		// save the time when we call the method
		this.start_paused_seconds = Time.timeSinceLevelLoad;
		this.isPaused = true;

	}
	
	// resumes the timer
	public void Resume()
	{
		this.isPaused = false;

		// save the time from pause and add it with paused second variable
		this.paused_seconds += Time.timeSinceLevelLoad - this.start_paused_seconds;
		

	}
	
	
	// pass duration in seconds
	public void SetTimeDuration(float t)
	{
		this.timeDelay = t;
		this.offsetx = this.texture_gameplay_timebar.width / this.timeDelay;
	}
	
	// increments time by "t"
	public void Increment(float t)
	{
		this.start += t;
		// Moving start past the current time would make elapsed time negative, so the timer is
		// reset, which also stops it until StartTime is called.
		if(this.start > Time.timeSinceLevelLoad)
		{
			this.reset();
		}
	}
	
	// decrements time by "t"
	public void Decrement(float t)
	{
		this.start -= t;
		
		if(this.start < 0)
		{
			this.reset();
		}
		
	}
	
	public int GetElapsedTime()
	{
		if(!this.isPaused)
		{
			this.seconds = Time.timeSinceLevelLoad - this.start - this.paused_seconds;
			return (int)this.seconds;
		}
		else
		{
			// While paused, returns the value cached by the last unpaused call here or in Toggle;
			// before any such call, that value is -1.
			return (int)this.seconds;	
		}
		
	}
	
	// toggles time after regular intervals
	public bool Toggle()
	{
		if(!this.isPaused)
		{
			this.seconds = Time.timeSinceLevelLoad - this.start - this.paused_seconds;
			
			// Fires once per timeDelay: with a delay of 5 and 5.2 s elapsed, it returns true and
			// records 5.2, so the next true comes at 10.2 or later.
			if( ( this.seconds - startTime ) >= this.timeDelay )
			{
				this.startTime = this.seconds;
				return true;
			}
			else
				return false;
		}
		else
			return false;
	}
	

}
