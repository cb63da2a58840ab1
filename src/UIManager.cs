/*
 * Coordinates the backpack, claim-info and equipment-choice panels and the HUD. Start hides all
 * three panels and opens a claim after a won battle. A claim takes one equipment from the backpack
 * and shows it. The two-claim variant sets a flag that Update checks every frame, so a second
 * claim opens once the first claim panel closes. Tab toggles the backpack unless another panel
 * takes priority.
 */
using UnityEngine;
using UnityEngine.UI;

public class UIManager : MonoBehaviour
{

	[SerializeField]
	private BackpackManager backpackManager;

	[SerializeField]
	private ClaimInfoManager claimInfoManager;

    [SerializeField]
    private EquipmentChooseManager equipmentChooseManager;

    [SerializeField]
    private HUDManager mHUDManager;

    private bool stillAnEquipToClaim;

    /// <summary>
    /// True while any of the three panels is open.
    /// </summary>
    public bool DisablePlayerControl()
	{
		return backpackManager.IsOpened || claimInfoManager.IsOpened || equipmentChooseManager.IsOpened;
	}

	// Use this for initialization
	public void Start()
	{
        backpackManager.InitializeList();
		backpackManager.Hide();
		claimInfoManager.Hide();
		equipmentChooseManager.Hide();
        stillAnEquipToClaim = false;
        if (RoomManager.Instance.ReturnFromBattle && RoomManager.Instance.BeatEnemy)
        {
            ClaimEquipmentUpdate();

        }
    }

    public void ClaimEquipmentUpdate()
    {
        backpackManager.Hide();
        Equipments.Equipment claimed = backpackManager.ClaimAnEquipment();
        // Clearing the flag ends the chain, since this method also runs as the second step of a
        // two-claim sequence.
        stillAnEquipToClaim = false;
        claimInfoManager.ShowEquipment(claimed);
        claimInfoManager.Show();
    }

    public void ClaimTwoEquipmentsUpdate()
    {
        backpackManager.Hide();
        Equipments.Equipment claimed = backpackManager.ClaimAnEquipment();
        // Update sees this flag and calls ClaimEquipmentUpdate once the claim panel is no longer
        // open.
        stillAnEquipToClaim = true;
        claimInfoManager.ShowEquipment(claimed);
        claimInfoManager.Show();

    }

    public void ChangeHUDDirection()
    {
        mHUDManager.ChangeDirection();
    }

    public void ChooseEquipment()
    {
        
        equipmentChooseManager.Show();
    }

    public void Update()
    {

        // Checked before input so the second claim opens on the frame the first panel closes, and
        // that frame's Tab press is ignored.
        if (!claimInfoManager.IsOpened && stillAnEquipToClaim)
        {

            ClaimEquipmentUpdate();
            return;
        }

        // Priority order: an open chooser blocks Tab, an open claim panel is closed, otherwise the
        // backpack toggles.
        if (Input.GetKeyDown(KeyCode.Tab))
        {
            
            if (equipmentChooseManager.IsOpened)
            {
                return;
            }

            if (claimInfoManager.IsOpened)
            {
                claimInfoManager.Hide();
                return;
            }

            if (backpackManager.IsOpened)
            {
                backpackManager.Hide();
            }
            else
            {
                backpackManager.Show();
            }
           
        }
    }
}
