/*
 * Runs a store screen that shows the saved points total, requests in-app purchases from offer
 * buttons and credits points when a purchase succeeds. Start wires StoreScript's success and
 * failure events, the back button and each child of offerButtons to handlers, so those objects
 * must exist. A click builds a product id from the package name and the button's Tagging value.
 * The success handler maps that id back to a points amount, saves it under the "points" key and
 * refreshes the label.
 */
using UnityEngine;

public class MoreScene : MonoBehaviour {

	private AudioClip buttonClick;
	private GameObject backButton;
	private Camera cam;
	
	public GameObject offerButtons;
	private int index;
	
	/***********BUTTON SOUND SETTINGS***********/
	
	AudioClip sound_buttonClick;
	private AudioSource audio_button;

	private int[] offersArray = new int[] {
		950,
		4500,
		14500,
		29000,
		49000
	};
	
	private TextMesh text_total_cash;
	private int totalCash;
	private StoreScript storeScript;
	
	void Awake(){
		text_total_cash = GameObject.Find("text_total_cash").GetComponent<TextMesh>();
	}
	
	void Start(){
		storeScript = gameObject.AddComponent<StoreScript>();
		storeScript.SuccessfullPurchase_Event += StoreSuccessfullPurchaseEventListener;
		storeScript.FailPurchase_Event += StoreFailPurchaseEventListener;
	
		text_total_cash.gameObject.SetActive(true);
		totalCash = PlayerPrefs.GetInt("points");
		// The "n0" format adds group separators and no decimals, so 14500 shows as 14,500 in an
		// English culture.
		text_total_cash.text = totalCash.ToString("n0");
		cam = GameObject.FindGameObjectWithTag("HUDCamera").GetComponent<Camera>();		
		backButton = GameObject.Find("Back Btn");
		backButton.GetComponent<DialogButton>().TouchDown_Click_Event += backButton_OnClickListener;
			
		// INTILIZE SOUND SETTINGS FOR BUTTONS
		sound_buttonClick = (AudioClip)Resources.Load("Sound/Button Click2", typeof(AudioClip));
		audio_button = gameObject.AddComponent<AudioSource>(); 
		audio_button.clip = sound_buttonClick;
		audio_button.playOnAwake = false;
		audio_button.Stop();
		audio_button.loop = false;
		audio_button.volume = 1;
		audio_button.rolloffMode = AudioRolloffMode.Linear;
		
		
		for(int i=0;i<offerButtons.transform.childCount; i++){
			GameObject obj_b = offerButtons.transform.GetChild(i).gameObject;
			obj_b.GetComponent<DialogButton>().TouchDown_Click_Event += offerButton_OnClick;
		}
	}
	
	public void offerButton_OnClick(GameObject sender){
		int tag = sender.GetComponent<DialogButton>().Tagging;
		// For example, a button whose Tagging is 2 requests the product id ending in ".offer2".
		storeScript.PurchaseProduct(AdNetworkID_Android.PACKAGE_NAME + ".offer" + tag);
	}
	
	public void StoreSuccessfullPurchaseEventListener(string productId) {
		if(productId.Equals(AdNetworkID_Android.PACKAGE_NAME + ".offer1")){
			// Each branch reads the stored total with a default of 0, so a fresh install starts
			// from zero. An id that matches no branch adds nothing, but it still refreshes the
			// label and is logged.
			PlayerPrefs.SetInt("points",PlayerPrefs.GetInt("points",0)+1000);
		}else if(productId.Equals(AdNetworkID_Android.PACKAGE_NAME + ".offer2")){
			PlayerPrefs.SetInt("points",PlayerPrefs.GetInt("points",0)+30000);
		}else if(productId.Equals(AdNetworkID_Android.PACKAGE_NAME + ".offer3")){
			PlayerPrefs.SetInt("points",PlayerPrefs.GetInt("points",0)+7000);
		}else if(productId.Equals(AdNetworkID_Android.PACKAGE_NAME + ".offer4")){
			PlayerPrefs.SetInt("points",PlayerPrefs.GetInt("points",0)+15000);
		}
		totalCash = PlayerPrefs.GetInt("points");
		text_total_cash.text = totalCash.ToString("n0");
		
		if(Application.platform == RuntimePlatform.Android || Application.platform == RuntimePlatform.IPhonePlayer){
			FlurryAgent.Instance.logEvent(productId + "  purchased");
		}
	    Debug.Log(productId + " Successfully Purchased ");
	}
	 
	public void StoreFailPurchaseEventListener() {
		EnableButtons(true) ;
	}

	public void backButton_OnClickListener(GameObject sender){
		PlayButtonSound();
		// Returns to the scene name saved under "Scene", or to MainMenu when none is stored.
		Application.LoadLevel(PlayerPrefs.GetString("Scene","MainMenu"));
	}
	
	public void EnableButtons(bool val){
		for(int i=0;i<offerButtons.transform.childCount; i++){
			GameObject obj_b = offerButtons.transform.GetChild(i).gameObject;
			obj_b.GetComponent<DialogButton>().SetActive(val);	
		}
	}
	
	void Update () {
		if(Input.GetKeyUp(KeyCode.Escape)){
			if(Application.platform == RuntimePlatform.Android){
				// On Android the hardware back key arrives as Escape. Null is passed because the
				// listener never reads its sender.
				backButton_OnClickListener(null);
			}
			
		}	
	}
	
	
	private void PlayButtonSound() {
		audio_button.PlayOneShot(sound_buttonClick);
	}
}
