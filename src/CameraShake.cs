using UnityEngine;

public class CameraShake : MonoBehaviour
{
    // Called by name from CamTarget when the blast camera takes over.
    void DisableMe()
    {
        enabled = false;
    }
}
