/*
 * Holds the enemy's equipment list, where ownCounts is the number of copies owned and counts the
 * number selected, which Select keeps at or below ownCounts. A single instance is kept through the
 * static Instance. Random rolls pick a rarity first and then an id inside that rarity's range.
 * RandomGenerateEnemyEquipmentsArray uses those rolls to grant and select a set number of pieces.
 * GetEquipmentsArray is what the battle reads as the enemy's loadout.
 */
using System.Collections.Generic;
using UnityEngine;
using static Equipments.EquipmentInit;

public class EnemyData : MonoBehaviour
{
    private static EnemyData _instance;
    public static EnemyData Instance { get { return _instance; } }

    [SerializeField] private List<Equipments.Equipment> equipmentList = new List<Equipments.Equipment>();
    public List<Equipments.Equipment> EquipmentList { get { return equipmentList; } }

    /// <summary>
    /// A second copy destroys its GameObject and returns before touching the list.
    /// </summary>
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

    public void Reset()
    {
        equipmentList = Equipments.EquipmentInit.InitEquipmentList();
    }

    public int RandomlyGetAnEquipment(Rarity rarity)
    {
        int begin = Equipments.EquipmentInit.GetRarityBegin(rarity);
        int end = Equipments.EquipmentInit.GetRarityEnd(rarity);

        // The int Random.Range excludes its max, so end + 1 makes both bounds reachable: begin 5
        // and end 9 give 5 to 9.
        return Random.Range(begin, end + 1);
    }

    public Equipments.Equipment ClaimAnEquipment()
    {
        Rarity rarity = Equipments.EquipmentInit.RandomlyChooseRarity();
        int id = RandomlyGetAnEquipment(rarity);
        // Here the rolled id is used directly as the list index.
        equipmentList[id].ownCounts++;
        return equipmentList[id];
    }

    /// <summary>
    /// Raises counts by one only while more copies are owned than selected; an unknown id, or a
    /// piece with every copy selected, returns false and changes nothing.
    /// </summary>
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
        // counts never drops below zero through this method.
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

    public Equipments.Equipment[] GetEquipmentsArray()
    {
        List<Equipments.Equipment> equips = new List<Equipments.Equipment>();

        foreach (var e in equipmentList)
        {
            // Keeps only selected pieces, in list order, with one entry per piece however many
            // copies are selected.
            if (e.counts > 0)
            {
                equips.Add(e);
            }
        }

        return equips.ToArray();
    }

    /// <summary>
    /// Keeps drawing until totalAmount copies have been granted and selected; zero or less skips
    /// the loop and returns the current selection.
    /// </summary>
    public Equipments.Equipment[] RandomGenerateEnemyEquipmentsArray(int totalAmount)
    {
        int amount = totalAmount;
        while (amount > 0)
        {
            Rarity rarity = Equipments.EquipmentInit.RandomlyChooseRarity();
            int id = RandomlyGetAnEquipment(rarity);

            int equipAmount = 1;
            switch (rarity)
            {
                case Rarity.Ordinary:
                    // Random.value lies in [0, 1], so this gives 1 or 2, and 3 only when the roll
                    // is exactly 1.
                    equipAmount = (int)(Random.value * 2 + 1);
                    break;

                case Rarity.Rare:
                    equipAmount = (int)(Random.value * 1 + 1);
                    break;

                case Rarity.Epic:
                    equipAmount = (int)(Random.value * 0 + 1);
                    break;

                case Rarity.Legend:
                    equipAmount = (int)(Random.value * 0 + 1);
                    break;
            }

            // Caps the batch at what is left: with 1 remaining and a roll of 2, only 1 copy is
            // added.
            equipAmount = equipAmount <= amount ? equipAmount : amount;

            equipmentList[id].ownCounts += equipAmount;
            for (int i = 1; i <= equipAmount; i++)
            {
                Select(id + 1);
            }

            amount -= equipAmount;
        }

        return GetEquipmentsArray();
    }
}
