/*
 * Plays a crossfade before each scene load and reports when the fade-in animation has finished.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;

public class SceneLoadScript : MonoBehaviour
{
    public Animator crossfade;
    public float fadeTime = 0.67f;
    private bool fadeInFinished = false;
    public bool FadeInFinished { get { return fadeInFinished; } }

    void Update()
    {
        AnimatorStateInfo stateInfo = crossfade.GetCurrentAnimatorStateInfo(0);
        // Becomes true once the CrossfadeIn state on layer 0 has played through, and nothing in
        // this class sets it back.
        if (stateInfo.IsName("CrossfadeIn") && stateInfo.normalizedTime >= 1)
        {
            fadeInFinished = true;
        }
    }

    public void LoadScene(string name)
    {
        StartCoroutine(CrossFade(name));
    }

    public void LoadScene(string name, LoadSceneMode mode)
    {
        StartCoroutine(CrossFade(name, mode));
    }

    IEnumerator CrossFade(string name)
    {
        crossfade.SetTrigger("FadeOut");
        // The wait lets FadeOut play for fadeTime seconds, 0.67 by default and in scaled time,
        // before the scene switches.
        yield return new WaitForSeconds(fadeTime);
        SceneManager.LoadScene(name);
    }

    IEnumerator CrossFade(string name, LoadSceneMode mode)
    {
        crossfade.SetTrigger("FadeOut");
        yield return new WaitForSeconds(fadeTime);

        SceneManager.LoadScene(name, mode);
    }
}
