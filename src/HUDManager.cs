using UnityEngine;

/// <summary>
/// The HUD's direction arrow: up on the way out, down once room 10 turns the player round.
/// </summary>
public class HUDManager : MonoBehaviour
{
    [SerializeField]
    private GameObject upArrow;

    [SerializeField]
    private GameObject downArrow;

    public void ChangeDirection()
    {
        upArrow.SetActive(false);
        downArrow.SetActive(true);
    }
}
