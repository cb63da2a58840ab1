using UnityEngine;

/// <summary>
/// Where the player is in the run: the room, the direction, and how the room's battle went. It
/// lives on the persistent game object, so it survives scene loads.
/// </summary>
public class RoomManager : MonoBehaviour
{
    private static RoomManager _instance;
    public static RoomManager Instance { get { return _instance; } }

    [SerializeField] private int currentRoom;
    public int CurrentRoom { get { return currentRoom; } set { currentRoom = value; } }

    [SerializeField] private bool goingBack;
    public bool GoingBack { get { return goingBack; } set { goingBack = value; } }

    [SerializeField] private bool beatEnemy;
    public bool BeatEnemy { get { return beatEnemy; } set { beatEnemy = value; } }

    [SerializeField] private bool returnFromBattle;
    public bool ReturnFromBattle { get { return returnFromBattle; } set { returnFromBattle = value; } }

    /// <summary>
    /// How many equipment copies this room's enemy gets.
    /// </summary>
    [SerializeField] private int currentEquipLimit;
    public int CurrentEquipLimit { get { return currentEquipLimit; } set { currentEquipLimit = value; } }

    void Awake()
    {
        //如果存在，则销除自身这个实例
        if (_instance != null && _instance != this)
        {
            Destroy(this.gameObject);
            return;
        }
        _instance = this;
    }

    /// <summary>
    /// Records the won battle and returns the name of the room scene to go back to. The battle
    /// calls it every frame until the scene changes, so it changes nothing else.
    /// </summary>
    public string FinishBattle()
    {
        beatEnemy = true;
        returnFromBattle = true;
        return "Room" + currentRoom;
    }
}
