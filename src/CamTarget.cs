/*
 * Orbits this object one degree per frame around its original root, after telling its CameraShake
 * to disable and reparenting it under the GameManager on enable.
 */
using UnityEngine;

public class CamTarget:MonoBehaviour
{
    Transform target;
    Vector3 lerpPos;
    float camSpeed = 1;

    void OnEnable()
    {
        
        if (!target) { target = gameObject.transform.root; }
        gameObject.GetComponent("CameraShake").SendMessage("DisableMe");

        transform.parent = GameManager.Instance.gameObject.transform;
    }

    void Update()
    {
        if (enabled) { transform.RotateAround(target.position, Vector3.up, camSpeed); }
    }


}
