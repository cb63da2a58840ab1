using UnityEngine;


public class RoomMusic : MonoBehaviour
{
    static RoomMusic instance = null;

    private void Awake()
    {
        // Each instance persists across scene loads. A later copy is not destroyed; it replaces
        // the static reference.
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
