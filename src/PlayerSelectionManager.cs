/*
 * Builds a list with one selectable entry per owned equipment copy and passes a picked entry to
 * the detail panel. Refetch rebuilds the whole list from PlayerData on each call, and ShowDetails
 * forwards an entry unchanged.
 */
using System.Collections.Generic;
using UnityEngine;


public class PlayerSelectionManager : MonoBehaviour
{

    [SerializeField]
    private BackpackItemChoosable itemPrefab;

    [SerializeField]
    private RectTransform contentPanel;

    [SerializeField]
    private BackpackChoosableDetailManager backpackChoosableDetailManager;

    private List<BackpackItemChoosable> itemList = new List<BackpackItemChoosable>();


    void Start()
    {

    }

    public void Reset()
    {
        itemList.Clear();
    }

    public void Refetch()
    {
        // Old entries are destroyed first so repeated calls do not stack duplicate rows in the
        // panel.
        foreach (BackpackItemChoosable it in itemList)
        {
            Destroy(it.gameObject);
        }

        itemList.Clear();


        foreach (Equipments.Equipment tmpEquip in PlayerData.Instance.EquipmentList)
        {
            // Null slots and zero-count equipment add no rows.
            if (tmpEquip != null && tmpEquip.counts > 0)
            {
                // Each copy gets its own row: an equipment with counts 3 adds three identical
                // entries.
                for (int i = 0; i < tmpEquip.counts; i++)
                {
                    BackpackItemChoosable choosabelItem =
                        Instantiate(itemPrefab,
                        Vector3.zero, Quaternion.identity);
                    choosabelItem.SetInfo(0, tmpEquip.name, tmpEquip.description);
                    // Passing false keeps the prefab's local layout instead of preserving its
                    // world position under the new parent.
                    choosabelItem.transform.SetParent(contentPanel, false);
                    itemList.Add(choosabelItem);
                }
            }
        }

    }

    public void ShowDetails(BackpackItemChoosable item)
    {
        backpackChoosableDetailManager.ShowItem(item);
    }

    public void DeselectItem(BackpackItemChoosable item)
    {

    }

    void Update()
    {

    }
}
