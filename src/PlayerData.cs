/*
 * Holds the player's equipment list as a single shared instance, with ownCounts for copies owned
 * and counts for copies selected. Claiming adds an owned copy of a randomly rolled piece. Select
 * and Deselect move the selected count between 0 and ownCounts. GetEquipmentsArray turns the
 * selected pieces into the battle loadout.
 */
using System.Collections.Generic;
using UnityEngine;
using static Equipments.EquipmentInit;

public class PlayerData : MonoBehaviour
{
    private static PlayerData _instance;
    public static PlayerData Instance { get { return _instance; } }

    [SerializeField] private List<Equipments.Equipment> equipmentList = new List<Equipments.Equipment>();
    public List<Equipments.Equipment> EquipmentList { get { return equipmentList; } }

    void Awake()
    {
        //如果存在，则销除自身这个实例
        if (_instance != null && _instance != this)
        {
            Destroy(this.gameObject);
            return;
        }
        _instance = this;

        equipmentList = Equipments.EquipmentInit.InitEquipmentList();
    }

    /// <summary>
    /// Swaps in a new list from InitEquipmentList; anything still holding the old EquipmentList
    /// keeps the old one.
    /// </summary>
    public void Reset()
    {
        equipmentList = Equipments.EquipmentInit.InitEquipmentList();
    }

    public int RandomlyGetAnEquipment(Rarity rarity)
    {
        int begin = Equipments.EquipmentInit.GetRarityBegin(rarity);
        int end = Equipments.EquipmentInit.GetRarityEnd(rarity);

        // The + 1 is needed because the int Random.Range excludes its max.
        return Random.Range(begin, end + 1);
    }

    public Equipments.Equipment ClaimAnEquipment()
    {
        Rarity rarity = Equipments.EquipmentInit.RandomlyChooseRarity();
        int id = RandomlyGetAnEquipment(rarity);
        // Adds an owned copy but does not select it; the id doubles as the list index.
        equipmentList[id].ownCounts++;
        return equipmentList[id];
    }

    public bool Select(int id)
    {
        Equipments.Equipment equip = null;
        foreach (Equipments.Equipment e in equipmentList)
        {
            if (e.id == id)
            {
                equip = e;
                break;
            }
        }
        if (equip == null)
        {
            return false;
        }
        // Select only succeeds while owned copies exceed selected ones; for example, ownCounts 2
        // with counts 2 returns false.
        if (equip.ownCounts > equip.counts)
        {
            equip.counts++;

        }
        else
        {
            return false;
        }
        return true;
    }
    public bool Deselect(int id)
    {
        Equipments.Equipment equip = null;

        foreach (Equipments.Equipment e in equipmentList)
        {
            if (e.id == id)
            {
                equip = e;
                break;
            }
        }
        if (equip == null)
        {
            return false;
        }
        if (equip.counts > 0)
        {
            equip.counts--;
        }
        else
        {
            return false;
        }
        return true;
    }

    /// <summary>
    /// Returns the pieces that have at least one selected copy; how many copies are selected stays
    /// in each piece's counts.
    /// </summary>
    public Equipments.Equipment[] GetEquipmentsArray()
    {
        List<Equipments.Equipment> equips = new List<Equipments.Equipment>();

        foreach (var e in equipmentList)
        {
            if (e.counts > 0)
            {
                equips.Add(e);
            }
        }

        return equips.ToArray();
    }
}
