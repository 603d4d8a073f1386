using UnityEngine;

/// <summary>
/// The two halves of the scene that GameManager swaps between.
/// </summary>
public class SceneHandler : MonoBehaviour
{
    public GameObject MainMenu;
    public GameObject GamePlay;
}
