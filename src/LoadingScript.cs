/*
 * Shows a loading sprite, keeps the screen awake, pulses child blocks in turn with iTween scaling,
 * and loads MainMenu after two seconds.
 */
using UnityEngine;
using System.Collections;

public class LoadingScript : MonoBehaviour {
	
	int blockNum = 0;
	
	// Use this for initialization
	void Awake () {
		
		
		
		this.gameObject.GetComponent<SpriteRenderer>().sprite = Resources.Load("Images/Loading/loading-1", typeof(Sprite)) as Sprite;
	}
	
	void Start () {
		Screen.sleepTimeout = SleepTimeout.NeverSleep;
		animateLoadingBlocks();
		StartCoroutine("animateLoadingBlocks");
		
		StartCoroutine("replaceScene");
	}
	
	IEnumerator replaceScene()
	{
		yield return new WaitForSeconds(2.0f);
		print("Replace Scene");
		Application.LoadLevel("MainMenu");
	}
	
	
	IEnumerator animateLoadingBlocks ()
	{
		float time = 0.6f;
		// blockNum cycles 0, 1, 2, so GetChild needs at least three children; each block grows to
		// 2.8 over 0.6 s, then scales to scaleVal after a 0.3 s delay.
		Transform child = transform.GetChild(blockNum);
		
		Hashtable ht = new Hashtable();
		ht.Add("x", 2.8);
		ht.Add("y", 2.8);
		ht.Add("time", time);
		ht.Add("easetype", iTween.EaseType.easeInOutBack);
		
		iTween.ScaleTo(child.gameObject,ht);
		
		float scaleVal = 1.9173228f;
		iTween.ScaleTo(child.gameObject,iTween.Hash("x", scaleVal, "y", scaleVal, "time", time, "delay", time/2, "easetype", iTween.EaseType.easeInOutBack));
		
		if(blockNum==2) blockNum=0;
		else blockNum++;
		
		// child was read before blockNum advanced, so this tween targets the same block as the one
		// above.
		iTween.ScaleTo(child.gameObject,iTween.Hash("x", scaleVal, "y", scaleVal, "time", time, "delay", time/2, "easetype", iTween.EaseType.easeInOutBack));
					
		yield return new WaitForSeconds(time/2);
		
		// Restarts every 0.3 s, so the next block starts growing while this one shrinks.
		this.StartCoroutine("animateLoadingBlocks");
	}
	
}    
