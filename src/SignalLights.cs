using UnityEngine;

/// <summary>
/// A signal beside the line; the scene sets which light is on. A crossing train runs on red.
/// </summary>
public class SignalLights : MonoBehaviour
{
    public GameObject RedLight;
    public GameObject GreenLight;
}
