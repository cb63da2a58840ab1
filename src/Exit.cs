/*
 * Quits the running application when OnExitGame is called.
 */
using UnityEngine;

public class Exit : MonoBehaviour
{
    public void OnExitGame()
    {
        Application.Quit();
    }
}
