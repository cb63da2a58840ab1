/*
 * Shows a chosen backpack entry's name and details in two UI texts, blanked on Awake; a null item
 * leaves the previous text showing.
 */
using UnityEngine;
using UnityEngine.UI;

public class BackpackChoosableDetailManager : MonoBehaviour {

	[SerializeField]
	private Text title;

	[SerializeField]
	private Text details;

	public void Awake()
	{
		Reset ();
	}

	public void Reset()
	{
		title.text = "";
		details.text = "";
	}

	public void ShowItem(BackpackItemChoosable item)
	{
		if (item != null) {
			title.text = item.ItemName;
			details.text = item.ItemDetails;
		}
	}

}
