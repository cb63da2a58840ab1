/*
 * A popup whose visibility is its own GameObject's active flag. ShowEquipment fills the title, the
 * details and the icon, found by the equipment's id, and leaves visibility unchanged.
 */
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// The popup that shows a claimed equipment.
/// </summary>
public class ClaimInfoManager : MonoBehaviour {

	[SerializeField]
	private Text title;

	[SerializeField]
	private Text details;

	[SerializeField]
	private Image icon;

	public bool IsOpened { get { return gameObject.activeSelf; } }

	public void ShowEquipment(Equipments.Equipment equipment)
	{
		title.text = equipment.name;
		details.text = equipment.description;
		icon.sprite = ItemSpritesManager.Instance.GetSpriteById(equipment.id);
	}

	public void Show()
	{
		gameObject.SetActive(true);
	}

	public void Hide()
	{
		gameObject.SetActive(false);
	}

}
