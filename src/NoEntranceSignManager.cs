/*
 * Shows or hides the up and down no-entrance tilemaps when a room starts, based on RoomManager's
 * direction, room number and battle result.
 */
using UnityEngine;
using UnityEngine.Tilemaps;

public class NoEntranceSignManager : MonoBehaviour
{
    public Tilemap noEntranceUp;
    public Tilemap noEntranceDown;

    public void ReleaseDown()
    {
        noEntranceDown.gameObject.SetActive(false);
    }

    // Start is called before the first frame update
    void Start()
    {
        // Outbound rooms other than 10 block down and room 10 blocks up. Going back blocks up, and
        // blocks down until the enemy is beaten; ReleaseDown also opens it.
        if (!RoomManager.Instance.GoingBack && RoomManager.Instance.CurrentRoom != 10)
        {
            noEntranceUp.gameObject.SetActive(false);
            noEntranceDown.gameObject.SetActive(true);
        }
        else if (!RoomManager.Instance.GoingBack && RoomManager.Instance.CurrentRoom == 10)
        {
            noEntranceUp.gameObject.SetActive(true);
            noEntranceDown.gameObject.SetActive(false);
        }
        else
        {
            noEntranceUp.gameObject.SetActive(true);
            noEntranceDown.gameObject.SetActive(!RoomManager.Instance.BeatEnemy);
        }
    }

    // Update is called once per frame
    void Update()
    {

    }
}
