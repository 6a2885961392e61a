using UnityEngine;

/// <summary>
/// A sprite button: raises TouchDown_Click_Event with its own object when touched while active,
/// and shows its normal, selected or disabled sprite.
/// </summary>
public class DialogButton : MonoBehaviour {

	public delegate void TouchDownClickHandler(GameObject sender);
	public event TouchDownClickHandler TouchDown_Click_Event;

	public int Tagging;
	public Sprite normalSprite;
	public Sprite selectedSprite;
	public Sprite disabledSprite;

	private bool isActive = true;
	private bool isDisabled;

	public void SetActive(bool active)
	{
		isActive = active;
	}

	// A disabled button still raises its event: the menu shows the locked dialog on it.
	void OnMouseDown()
	{
		if(isActive && TouchDown_Click_Event != null)
			TouchDown_Click_Event(gameObject);
	}

	public void Normal()
	{
		ShowSprite(isDisabled ? disabledSprite : normalSprite);
	}

	public void Selected()
	{
		ShowSprite(selectedSprite);
	}

	public void SetDisable(bool disable)
	{
		isDisabled = disable;
		Normal();
	}

	void ShowSprite(Sprite sprite)
	{
		if(sprite)
			GetComponent<SpriteRenderer>().sprite = sprite;
	}
}
