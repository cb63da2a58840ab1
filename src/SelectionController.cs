/*
 * An empty MonoBehaviour that adds no fields, methods or Unity callbacks.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;


public class SelectionController : MonoBehaviour
{

}
