/*
 * Fills two UI texts with a backpack item's name and details, cleared on Awake; passing null keeps
 * whatever was shown.
 */
using UnityEngine;
using UnityEngine.UI;

public class BackpackDetailsManager : MonoBehaviour {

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

	public void ShowItem(BackpackItem item)
	{
		if (item != null) {
			title.text = item.ItemName;
			details.text = item.ItemDetails;
		}
	}

}
