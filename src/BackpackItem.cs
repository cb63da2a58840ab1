using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// One row of an equipment list: the item's icon, name and details.
/// </summary>
public class BackpackItem : MonoBehaviour {

	private string itemName;
	public string ItemName { get { return itemName; } }

	private string itemDetails;
	public string ItemDetails { get { return itemDetails; } }

	public void SetInfo(int spriteId, string name, string details)
	{
		itemName = name;
		itemDetails = details;
		GetComponent<Image>().sprite = ItemSpritesManager.Instance.GetSpriteById(spriteId);
	}

}
