/*
 * On start, activates the first entry of playerWeaponsArray whose object name equals the weapon
 * chosen in GameConstants; if no name matches, none is activated.
 */
using UnityEngine;

public class GamePlay : MonoBehaviour {
	
	/* Define who is Shooting */
	public GameObject[] playerWeaponsArray;

	
	void Start () 
	{

	/* Define who is Shooting */
		string weapon = GameConstants.SelectedWeaponName.ToString();
		
		for(int i = 0;i<playerWeaponsArray.Length;i++)
		{
			if(weapon==playerWeaponsArray[i].name)
			{
				playerWeaponsArray[i].SetActive(true);
				break;
			}
		}
	
	}
	


	
	void Update () 
	{
	
	}
}
