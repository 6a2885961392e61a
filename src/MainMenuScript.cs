/*
 * Runs the main menu scene. Start wires DialogButton events to handlers, sets the default unlocks
 * and builds the level and mission grid from PlayerPrefs unlock flags. Choosing a level swaps the
 * brief, ship and recommendation panels that share its index. Choosing a mission records it in
 * GameConstants, and the start button saves the level and loads the weapon selection scene. The
 * menu also handles the rating dialog shown on every second visit, Google Play sign-in and
 * leaderboards, Android back-key exit, and ads.
 */
using UnityEngine;
using System;

public class MainMenuScript : MonoBehaviour {
	
	public GameObject LoadingBg;
	
	//Sound..
	AudioClip sound_mainMenu;
	
	AudioClip sound_buttonClick;
	AudioSource audio_button;
	
	GameObject ratingDialog;
	DialogButton button_likeit;
	DialogButton button_notnow,button_bug;
	DialogButton NextButton;
	
	private AndroidJavaClass exitClass;
	private AndroidJavaObject exitClassObject;
	
	private GameObject WeaponSelectionGUI;
	private GameObject MenuSelectionGUI;
	
	private GameObject lockedMissionDialog;
	/// <summary>
	/// These four arrays are parallel: level n's box, ship panel, brief and recommendation all sit
	/// at position n-1.
	/// </summary>
	public GameObject[] levelArray;
	public GameObject[] shipsArray;
	public GameObject[] briefArray;
	public GameObject[] recomendArray;
	private GameObject selectedLevel;
	private GameObject selectedMission;
	
	// methods
	[System.Runtime.InteropServices.DllImport("__Internal")]
	private static extern   void sendMail( string subject );
	
	/// <summary>
	/// index is the selected level, 1-based; it starts at 1 to match the level 1 box highlighted in
	/// Start.
	/// </summary>
	private int index = 1;
	private int missionIndex = 1;
	
	// The sign-in event is static, so a destroyed menu must leave it.
	void OnDestroy() {
		GooglePlayCenterWrapper.onSignInSucceededEvent -= onSignInSucceededEventListener;
	}
	
	void OnApplicationQuit() {

		Debug.Log("   *****   Unity3D :     OnApplicationQuit()    called");
		 // Ends the analytics session when the app quits.
		 FlurryAgent.Instance.onEndSession();

	}
	
	void Awake () {
		GameObject.Find("Logo").GetComponent<SpriteRenderer>().sprite = Resources.Load("Images/logo4_03-1", typeof(Sprite)) as Sprite;
	}
	
 	//start the game   
	void Start () {
		
		PlayerPrefs.SetString("Scene","MainMenu");

		Screen.sleepTimeout = SleepTimeout.NeverSleep;
		// Runs on every menu load: the first mission of each of the four levels and ship0 are
		// always unlocked, so level 1 never shows a ship lock.
		PlayerPrefs.SetInt("l1m1",1);
		PlayerPrefs.SetInt("l2m1",1);
		PlayerPrefs.SetInt("l3m1",1);
		PlayerPrefs.SetInt("l4m1",1);
		PlayerPrefs.SetInt("ship0",1);
		PlayerPrefs.SetString("selectedLevel","Level1");
		
		GameObject.Find("PlayButton").GetComponent<DialogButton>().TouchDown_Click_Event += playButton_OnClickListener;

		NextButton = GameObject.Find("GameStartButton").GetComponent<DialogButton>();
		NextButton.TouchDown_Click_Event+= GameStartButton_OnClickListener;
	
		GameObject.Find("MoreButton").GetComponent<DialogButton>().TouchDown_Click_Event += moreButton_OnClickListener;
		GameObject.Find("StatsButton").GetComponent<DialogButton>().TouchDown_Click_Event += statsButton_OnClickListener;
		
		
		GameObject.Find("BackButton").GetComponent<DialogButton>().TouchDown_Click_Event += backButton_OnClickListener;

		GameObject.Find("StoreButton").GetComponent<DialogButton>().TouchDown_Click_Event += storeButton_OnClickListener;
		GameObject.Find("RateUsButton").GetComponent<DialogButton>().TouchDown_Click_Event += RateusButton_OnClickListener;
		GameObject.Find("FacebookLikeButton").GetComponent<DialogButton>().TouchDown_Click_Event += fblikeButton_OnClickListener;
		
		GameObject.Find("AchievementButton").GetComponent<DialogButton>().TouchDown_Click_Event += AchievementButton_OnClickListener;
		GameObject.Find("GameCenterLogin").GetComponent<DialogButton>().TouchDown_Click_Event += GameCenterButton_OnClickListener;
		
		GooglePlayCenterWrapper.onSignInSucceededEvent += onSignInSucceededEventListener;
		
		WeaponSelectionGUI = GameObject.Find("WeaponSelectionGUI");
		WeaponSelectionGUI.SetActive(false);
		
		MenuSelectionGUI = GameObject.Find("MenuSelectionGUI");

		MenuSelectionGUI.SetActive(true);
		lockedMissionDialog = GameObject.Find("LockedMissionDialog");
		GameObject.Find("lockedMissionOkButton").GetComponent<DialogButton>().TouchDown_Click_Event += lockedMissionOkButton_OnClickListener;
		lockedMissionDialog.SetActive(false);
		
			// Each level box holds child 0, the level button shown when unselected; child 1, the
			// one shown when selected; and child 2, the missions container. A mission's unlock key
			// is l{level}m{mission}, so the third mission of level 2 reads l2m3; an unset key
			// reads 0, and that mission is tagged LockedMission and disabled.
			for(int j =0;j<levelArray.Length;j++)
			{
			   ((levelArray[j].transform).GetChild(0)).GetComponent<DialogButton>().TouchDown_Click_Event += levelSelectionButton_OnClickListener;
			   ((levelArray[j].transform).GetChild(1)).GetComponent<DialogButton>().TouchDown_Click_Event += levelSelectionButton_OnClickListener;
			   GameObject missions = ((levelArray[j].transform).GetChild(2)).gameObject;
			   
			   for(int k =1;k<=missions.transform.childCount;k++)
				{
					GameObject m = missions.transform.GetChild(k-1).gameObject;
					
					int isUnlock = PlayerPrefs.GetInt(("l"+(j+1))+"m"+(k),0);
					if(isUnlock==1)
					{
						m.GetComponent<SpriteRenderer>().sprite = (Sprite)Resources.Load("Images/MissionSelection/level"+(j+1)+"unlock", typeof(Sprite));
					}
					else
					{
						m.tag="LockedMission";
						m.GetComponent<DialogButton>().SetDisable(true);
					}
					m.GetComponent<DialogButton>().TouchDown_Click_Event += missionSelectionButton_OnClickListener;
				}
			}
			
			
			
			// Defaults the selection to level 1 and its first mission, matching index = 1.
			selectedMission = (((levelArray[0].transform).GetChild(2)).GetChild(0)).gameObject;
			((levelArray[0].transform).GetChild(0)).gameObject.SetActive(false);
			((levelArray[0].transform).GetChild(1)).gameObject.SetActive(true);
			selectedLevel =levelArray[0];
			
			sound_buttonClick=(AudioClip)(Resources.Load("Sound/Button Click2",typeof(AudioClip)));
			// The click source must exist before the handler calls at the end of Start, because
			// those handlers play the click sound.
			audio_button = transform.gameObject.AddComponent<AudioSource>();
			audio_button.clip = sound_buttonClick;
			audio_button.playOnAwake = false;
			audio_button.Stop();
			audio_button.loop = false;
			audio_button.volume=1;
			audio_button.rolloffMode= AudioRolloffMode.Linear;
		
			AdNetworkID_Android.LoadAdNetworks();
		
			// The interstitial ad is loaded only from the second launch on; the first launch just
			// sets the flag.
			if(PlayerPrefs.GetInt("FirstPlay",0)==1)
			{
				LeadBoltAppFireworkWrapper.Instance().LoadAd();
		
			}
			else
			{
				 PlayerPrefs.SetInt("FirstPlay",1);
		    }
		
		
		// Rating integration
		
		ratingDialog = GameObject.Find("RatingDialog").gameObject;
		GameObject.Find("button_likeit").GetComponent<DialogButton>().TouchDown_Click_Event += likeItButton_OnClickListener;
		GameObject.Find("button_notnow").GetComponent<DialogButton>().TouchDown_Click_Event += notNowButton_OnClickListener;
		GameObject.Find("button_bug").GetComponent<DialogButton>().TouchDown_Click_Event += bugButton_OnClickListener;
		ratingDialog.SetActive(false);

		if( PlayerPrefs.GetInt("rateus", 0) == 2)
		{
			PlayerPrefs.SetInt("rateus", 0);
		}
		PlayerPrefs.Save();
		
		// Exit Dialog Box Android
		if( Application.platform == RuntimePlatform.Android ) 
		{
			// Builds the native exit dialog here so Update can show it on the back key;
			// exitClassObject stays null on other platforms.
			exitClass = new AndroidJavaClass("com.unity.exitdialog.MainActivity");
			exitClassObject = exitClass.CallStatic<AndroidJavaObject>("instance");
			exitClassObject.Call( "CreateExitDialog" );	
		}
		
		/* Do sign in at initial state*/
		if( Application.platform == RuntimePlatform.Android  && !GooglePlayCenterWrapper.isSignedIn()) 
		{
			// While signed out, this handler calls beginSignIn, so sign-in starts at launch; a
			// success then fires onSignInSucceededEventListener, which opens the kill leaderboard.
			AchievementButton_OnClickListener(null);
		}
		
		// Returning from gameplay jumps to weapon selection. That hides MenuSelectionGUI, so the
		// rating check below is skipped and the visit isn't counted.
		if(GameConstants.isReturnFromGP)
		{
			GameConstants.isReturnFromGP=false;
			playButton_OnClickListener(null);
		}
		
		print("MenuSelectionGUI   "+GameConstants.onMainMenuCount+"     "+PlayerPrefs.GetInt("rated", 0)+"      "+MenuSelectionGUI.activeSelf);
		// onMainMenuCount starts at 1: the first visit is odd, so no dialog, and the count becomes
		// 2; the second visit shows the dialog unless rated is 1. The back button runs the same
		// check.
		if(GameConstants.onMainMenuCount % 2 == 0 &&  MenuSelectionGUI.activeSelf && PlayerPrefs.GetInt("rated", 0) == 0)
		{
			ratingDialog.SetActive(true);
			EnableButtons(false);
		}
		if( MenuSelectionGUI.activeSelf )
		GameConstants.onMainMenuCount++;
	}

	// *** Sign In Button Action  *** //
	public void GameCenterButton_OnClickListener(GameObject obj){
	
		PlayButtonSound();
		 // When already signed in, the button only plays the click sound.
		 if( !GooglePlayCenterWrapper.isSignedIn() ) 
		{

			GooglePlayCenterWrapper.beginSignIn();
			Debug.Log ("Unity ***  Signing In ");
		}
	}
	
	   // ***  Achievement Button Action  *** //
		private void AchievementButton_OnClickListener(GameObject sender){
	
		PlayButtonSound();
		// While signed out, this starts sign-in instead; a later success shows the leaderboard,
		// not the achievements.
		if( GooglePlayCenterWrapper.isSignedIn() ) 
		{
			GooglePlayCenterWrapper.showAcievements();
			Debug.Log (" Unity *** showLeaderboard   ");
		}else{
			GooglePlayCenterWrapper.beginSignIn();
			Debug.Log ("Unity ***  Signing In ");
		}
	}
	
	private  void levelSelectionButton_OnClickListener(GameObject sender)
	{
		// Tagging holds the 1-based level number, which becomes index.
		int level = sender.GetComponent<DialogButton>().Tagging;
		PlayButtonSound();
		// These reads use the old index, so they must come before index = level.
		briefArray[index-1].SetActive(false);
		shipsArray[index-1].SetActive(false);
		recomendArray[index-1].SetActive(false);
		//  selected level is the box that highlights with border...
		selectedLevel=(sender.transform.parent).gameObject;
		
		
		index=level;
		briefArray[index-1].SetActive(true);
		shipsArray[index-1].SetActive(true);
		//initialize the next button to active state
        NextButton.gameObject.SetActive(true);
		// Only the chosen level shows its child 1 button; every other level shows child 0.
		for(int i = 0;i<levelArray.Length;i++)
		{
			if(i==index-1)
			{
				((levelArray[i].transform).GetChild(0)).gameObject.SetActive(false);
				((levelArray[i].transform).GetChild(1)).gameObject.SetActive(true);
			}else{
				((levelArray[i].transform).GetChild(0)).gameObject.SetActive(true);
				((levelArray[i].transform).GetChild(1)).gameObject.SetActive(false);
			}		
		}
		print("index "+index+"    "+level);

		// A ship panel with a second child uses it as a lock overlay. When PlayerPrefs
		// ship{index-1} is 0, the overlay shows and NextButton hides, so that level can't be
		// started; level 2, for example, reads ship1.
		if(shipsArray[index-1].transform.childCount>1)
		{
			print("index "+(index-1)+"    "+level);
			shipsArray[index-1].transform.GetChild(1).gameObject.SetActive(false);
			if(PlayerPrefs.GetInt("ship"+(index-1),0)==0)
			{
				NextButton.gameObject.SetActive(false);
				shipsArray[index-1].transform.GetChild(1).gameObject.SetActive(true);
			}
		}
		recomendArray[index-1].SetActive(true);
		
		// Changing the level always resets the mission to 1.
		GameConstants.levelNo=index;
		GameConstants.missionNo=1;
	}

	
	//  mission selection button 
	private  void missionSelectionButton_OnClickListener(GameObject sender)
	{
		int mission = sender.GetComponent<DialogButton>().Tagging;
		// A mission in another level's box selects that level first, so index is the mission's level.
		int level = Array.IndexOf(levelArray, sender.transform.parent.parent.gameObject)+1;
		if(level!=index)
			levelSelectionButton_OnClickListener(levelArray[level-1].transform.GetChild(0).gameObject);
		else
			PlayButtonSound();
		// Checks the unlock key against the now-current level; an unset key reads 0 and counts as
		// locked.
		if(PlayerPrefs.GetInt("l"+index+"m"+mission)==1)
		{
						
			GameConstants.missionNo=mission;
			GameConstants.levelNo=index;
			
			
			// Moves the Selected look from the previous mission to this one.
			selectedMission.GetComponent<DialogButton>().Normal();
			sender.GetComponent<DialogButton>().Selected();
			selectedMission=sender;
		}
		else
		{
			sender.GetComponent<DialogButton>().Normal();
			lockedMissionDialog.SetActive(true);
			// FindGameObjectsWithTag returns only active objects, so the Ok handler re-enables the
			// same set as long as no tagged object changes activity in between.
			GameObject[] objectsWithButtonTag = GameObject.FindGameObjectsWithTag("Button");
			for (int i = 0, count = objectsWithButtonTag.Length; i < count; i++) 
			{
				objectsWithButtonTag[i].gameObject.GetComponent<DialogButton>().SetActive(false);
			}
			
		}
	}
	
	// if user clicks on the Ok button in the locked mission dialog box this funtion will be called...
	public void lockedMissionOkButton_OnClickListener(GameObject sender)
	{
		PlayButtonSound();
		GameObject[] objectsWithButtonTag = GameObject.FindGameObjectsWithTag("Button");
			
		int countVar = objectsWithButtonTag.Length;
		
		lockedMissionDialog.SetActive(false);	
		for (int i = 0; i < countVar; i++) 
		{
			objectsWithButtonTag[i].gameObject.GetComponent<DialogButton>().SetActive(true);
		}
	}
	
	// ratings integration ...
	// when user clicks yes button in the dialog box
	public void likeItButton_OnClickListener(GameObject sender)
	{
		PlayButtonSound();
		// rated = 1 stops the rating dialog from appearing again, both in Start and in the back
		// button handler.
		PlayerPrefs.SetInt("rated", 1);
		PlayerPrefs.Save();
		ratingDialog.SetActive(false);
		// Opens the store page through the market: scheme for the package name in
		// AdNetworkID_Android.
		Application.OpenURL("market://details?id=" + AdNetworkID_Android.PACKAGE_NAME);
		EnableButtons(true);
		FlurryAgent.Instance.logEvent("Like It Button Click");
	}
	// rate Us Button Click
	public void RateusButton_OnClickListener(GameObject sender)
	{
		PlayButtonSound();
		Application.OpenURL("market://details?id=" + AdNetworkID_Android.PACKAGE_NAME);
	}
	//Fb LikeButton Click
	private void fblikeButton_OnClickListener(GameObject sender){
		PlayButtonSound();
		Application.OpenURL("https://www.facebook.com/example.page");
	}

	 //when user clicks Stats button in the main menu
	public void statsButton_OnClickListener(GameObject obj){
		 PlayButtonSound();
		if( GooglePlayCenterWrapper.isSignedIn() ) 
		{
			GooglePlayCenterWrapper.showLeaderboard(GooglePlayCenterWrapper.leaderboard_kill_board);
			Debug.Log (" Unity *** showLeaderboard   ");
		}else{
			GooglePlayCenterWrapper.beginSignIn();
			Debug.Log ("Unity ***  Signing In ");
		}
	} 
	
	// when singin is successful from the google play
	public void onSignInSucceededEventListener()
	{
		
		PlayButtonSound();
		// Runs after any successful sign-in, including one started from the stats or achievement
		// buttons.
		GooglePlayCenterWrapper.showLeaderboard(GooglePlayCenterWrapper.leaderboard_kill_board);
	}
	// when user clicks NO Thanks button in the dialog
	public void notNowButton_OnClickListener(GameObject sender)
	{
		PlayButtonSound();
		// Leaves rated at 0, so the dialog can return on a later even-numbered visit.
		ratingDialog.SetActive(false);
		EnableButtons(true);
		int rateusCounter=	PlayerPrefs.GetInt("rateus", 0);
		PlayerPrefs.Save();

		FlurryAgent.Instance.logEvent("Not Now Button Click");
	}
	// when user clicks bug Issuse button in the dialog
	public void bugButton_OnClickListener(GameObject sender)
	{
		PlayButtonSound();
		ratingDialog.SetActive(false);
		EnableButtons(true);
		SendFeedbackMail();
		int rateusCounter=	PlayerPrefs.GetInt("rateus", 0);
		PlayerPrefs.Save();

		FlurryAgent.Instance.logEvent("Bug Button Click ");
	}

	public void EnableButtons(bool val)
	{
		// GameObject.Find returns null for inactive or missing objects, so each button is toggled
		// only if it is currently active.
		if(GameObject.Find ("PlayButton") ){
			GameObject.Find ("PlayButton").GetComponent<DialogButton>().SetActive(val);
			
		}
		
		if(GameObject.Find ("MoreButton") ){
			GameObject.Find ("MoreButton").GetComponent<DialogButton>().SetActive(val);
			
		}
		
		if(GameObject.Find ("StoreButton") ){
			GameObject.Find ("StoreButton").GetComponent<DialogButton>().SetActive(val);
			
		}
	}
	
	void Update () {
		// On Android the Escape key is the back button; it acts only while the main menu GUI is
		// shown.
		if (Input.GetKeyUp(KeyCode.Escape) && Application.platform == RuntimePlatform.Android && this.MenuSelectionGUI.activeSelf) 
		{
			if (ratingDialog != null)
		    {
			// An open rating dialog is dismissed as Not Now instead of showing the exit dialog.
			if(ratingDialog.activeSelf)
			{
				
				notNowButton_OnClickListener(ratingDialog);
				
			}else if(Utils.isInternetConnected())
			{
				// With a connection, an interstitial ad is shown along with the exit dialog;
				// offline, only the dialog appears.
				exitClassObject.Call("ShowExitDialog");
				HZInterstitialAd.show("default");
			}else{
					exitClassObject.Call("ShowExitDialog");
			}
			}else if(Utils.isInternetConnected())
			{
				exitClassObject.Call("ShowExitDialog");
				HZInterstitialAd.show("default");
			}else{
					exitClassObject.Call("ShowExitDialog");
			}
		}
	}

	// go to weapon selection when user hits play
	void playButton_OnClickListener(GameObject obj)
	{
		// Stops the AdMob banner and swaps the menu for weapon selection without loading a scene;
		// the back button reverses this.
		AdMob.StopAdMob();
		MenuSelectionGUI.SetActive(false);
		
		WeaponSelectionGUI.SetActive(true);
		
		
		PlayButtonSound();
	}
	
	
	//  Play Game button handler
	private void GameStartButton_OnClickListener(GameObject sender)
	{
		 PlayButtonSound();
		// Saves the selection as Level plus index, so level 3 becomes Level3.
		PlayerPrefs.SetString("selectedLevel","Level"+index);
		PlayerPrefs.Save();
			
		// Keeps the Music object alive across the scene load so the music continues.
		DontDestroyOnLoad(GameObject.Find("Music"));
		Application.LoadLevel("WeaponSelectionScene");
	}
	private void storeButton_OnClickListener(GameObject sender)
	{
		PlayButtonSound();
		DontDestroyOnLoad(GameObject.Find("Music"));
		Application.LoadLevel("MoreScene");
	}
	
	private void backButton_OnClickListener(GameObject sender)
	{
		WeaponSelectionGUI.SetActive(false);
		MenuSelectionGUI.SetActive(true);
		PlayButtonSound();
		
		if(GameConstants.onMainMenuCount % 2 == 0 &&  MenuSelectionGUI.activeSelf && PlayerPrefs.GetInt("rated", 0) == 0)
		{
			ratingDialog.SetActive(true);
			EnableButtons(false);
		}
			if( MenuSelectionGUI.activeSelf )
		GameConstants.onMainMenuCount++;
	}
	
	
	// go to more if user presses More
	private  void moreButton_OnClickListener(GameObject obj)
	{
		PlayButtonSound();
		
		Application.OpenURL(AdNetworkID_Android.MORE_APPS_URL);

		FlurryAgent.Instance.logEvent("More Button Clicked ");

		
	}

	private void feedbackButton_OnClickListener(GameObject obj)
	{
		 PlayButtonSound();
		
		SendFeedbackMail();
		FlurryAgent.Instance.logEvent("Feedback Button Clicked");
	}
	
	public void SendFeedbackMail (){
		// Calls a native Android activity to compose the feedback email, with subject, package
		// name and version taken from AdNetworkID_Android.
		AndroidJavaClass emailClass = new AndroidJavaClass("com.oas.emailcompose.EmailActivity");
		AndroidJavaObject emailClassObject = emailClass.CallStatic<AndroidJavaObject>("instance");
		
		emailClassObject.Call( "sendEmail", AdNetworkID_Android.EMAIL_SUBJECT, AdNetworkID_Android.PACKAGE_NAME, AdNetworkID_Android.EMAIL_VERSION, "feedback@studio.example" );
	}
	
	void PlayButtonSound()
	{
		// Uses the AudioSource created in Start, so handlers must not run before Start reaches
		// that point.
		audio_button.PlayOneShot(sound_buttonClick);
	}

}
