using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using CommonData;


/// <summary>
/// Defines no fields or methods, so attaching it adds no behaviour.
/// </summary>
public class SelectionController : MonoBehaviour
{

}
