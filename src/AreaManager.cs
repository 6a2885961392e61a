/*
 * On wake, deactivates every child area except the one at 1-based selectedArea, unless
 * GameConstants.levelNo is 4.
 */
using UnityEngine;

public class AreaManager : MonoBehaviour {

	private GameObject Area;
	public int selectedArea = 1;
	// Use this for initialization
	void Awake() {
		
		for (int i=0; i<transform.childCount; i++) {

			if(selectedArea-1 != i && GameConstants.levelNo != 4)
				transform.GetChild(i).gameObject.SetActive(false);
		}
    }
}
