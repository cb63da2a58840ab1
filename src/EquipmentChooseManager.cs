using UnityEngine;

/// <summary>
/// The loadout screen shown before a battle. Its Fight button loads the Battle scene.
/// </summary>
public class EquipmentChooseManager : MonoBehaviour
{

    [SerializeField]
    private PlayerSelectionManager playerSelectionManager;

    public bool IsOpened { get { return gameObject.activeSelf; } }

    public void Show()
    {
        gameObject.SetActive(true);
        playerSelectionManager.Refetch();
    }

    public void Hide()
    {
        gameObject.SetActive(false);
    }
}
