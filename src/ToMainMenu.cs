/*
 * Returns to the MainMenu scene through the crossfade loader, replacing the current scene.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class ToMainMenu : MonoBehaviour
{
    public SceneLoadScript SceneLoadScript;

    public void returnToMainMenu()
    {
        SceneLoadScript.LoadScene("MainMenu", LoadSceneMode.Single);
    }

}
