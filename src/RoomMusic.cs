using UnityEngine;


public class RoomMusic : MonoBehaviour
{
    static RoomMusic instance = null;

    private void Awake()
    {
        // Only the first instance persists across scene loads; a later copy is destroyed.
        if (instance != null && instance != this)
        {
            Destroy(gameObject);
            return;
        }
        instance = this;
        DontDestroyOnLoad(gameObject);
    }

    void Start()
    {

    }


    void Update()
    {

    }

}
