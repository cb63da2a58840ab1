using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// The backpack: one row per owned copy of each equipment.
/// </summary>
public class BackpackManager : MonoBehaviour
{

    [SerializeField]
    private BackpackItem itemPrefab;

    [SerializeField]
    private RectTransform contentPanel;

    [SerializeField]
    private BackpackDetailsManager backpackDetailsManager;

    private List<BackpackItem> itemList = new List<BackpackItem>();

    public bool IsOpened { get { return gameObject.activeSelf; } }

    public void InitializeList()
    {
        // Old rows are destroyed before rebuilding, as in PlayerSelectionManager.Refetch.
        foreach (BackpackItem it in itemList)
        {
            Destroy(it.gameObject);
        }

        itemList.Clear();

        foreach (Equipments.Equipment tmpEquip in PlayerData.Instance.EquipmentList)
        {
            for (int i = 0; i < tmpEquip.ownCounts; i++)
            {
                BackpackItem item = Instantiate(itemPrefab, Vector3.zero, Quaternion.identity);
                item.SetInfo(tmpEquip.id, tmpEquip.name, tmpEquip.description);
                item.transform.SetParent(contentPanel, false);
                itemList.Add(item);
            }
        }
    }

    /// <summary>
    /// Adds an owned copy of a random equipment and shows it in the rows.
    /// </summary>
    public Equipments.Equipment ClaimAnEquipment()
    {
        Equipments.Equipment claimed = PlayerData.Instance.ClaimAnEquipment();
        InitializeList();
        return claimed;
    }

    public void ShowDetails(BackpackItem item)
    {
        backpackDetailsManager.ShowItem(item);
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
