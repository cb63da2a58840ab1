/*
 * Makes a chest behave according to whether RoomManager reports the run heading out or going back.
 * On the way out, the first touch opens it, grants one or two equipment pieces with even odds and
 * plays the open animation. On the way back, an unbeaten chest acts as an enemy: touching it rolls
 * fresh enemy equipment and opens the equipment choice UI.
 */
using UnityEngine;

public class ChestManager : MonoBehaviour
{
    private Animator mAnimator;

    [SerializeField] private bool opened = false;
    public bool Opened
    {
        get
        {
            return opened;
        }
    }
    public UIManager mUIManager;

    // Start is called before the first frame update
    void Start()
    {
        mAnimator = GetComponent<Animator>();
        // When going back, the animator shows a dead chest after a win and an enemy otherwise.
        if (RoomManager.Instance.GoingBack)
        {
            if (RoomManager.Instance.BeatEnemy)
            {
                mAnimator.SetBool("dead", true);
            }
            else
            {
                mAnimator.SetBool("isEnemy", true);
            }
        }
    }

    void OnCollisionEnter2D(Collision2D col)
    {
        if (col.gameObject.name == "Player" && !opened)
        {
            if (RoomManager.Instance.GoingBack)
            {
                if (!RoomManager.Instance.BeatEnemy)
                {
                    Debug.Log("遇到敌人");
                    // How to produce equipments for enemies
                    EnemyData.Instance.Reset();
                    EnemyData.Instance.RandomGenerateEnemyEquipmentsArray(RoomManager.Instance.CurrentEquipLimit);
                    mUIManager.ChooseEquipment();
                }
            }
            else
            {
                Debug.Log("打开箱子");

                opened = true;

                // The int form of Random.Range excludes its max, so this draws from 1 to 100: 50
                // even values and 50 odd ones.
                if (Random.Range(1, 101) % 2 == 0)
                {
                    mUIManager.ClaimEquipmentUpdate();
                }
                else
                {
                    mUIManager.ClaimTwoEquipmentsUpdate();
                }

                if (RoomManager.Instance.CurrentRoom == 10)
                {
                    mUIManager.ChangeHUDDirection();
                }

                if (mAnimator != null)
                {
                    mAnimator.SetBool("opened", true);
                }
            }
        }
    }

    // Update is called once per frame
    void Update()
    {

    }
}
