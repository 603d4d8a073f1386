/*
 * While enabled, the camera swings back and forth about the world up axis, turning one degree
 * every 0.1 s. The two Look flags choose the direction and swap at each end of the swing. On
 * enable it also plays a click and mutes audio sources through AudioManager, when one exists.
 */
using UnityEngine;
// ReSharper disable PossibleNullReferenceException

public class MenuCamera : MonoBehaviour
{

    public float Min_Angle = 140f;


    public float Max_Angle = 220f;

    public float incremental = 0.05f;

    public float Current_Y_Angle;


    public bool LookRight = true;


    public bool LookLeft;


    void OnEnable()
    {
        InvokeRepeating("MyUpdate", 0.1f, 0.1f);

        if (AudioManager.Instance != null)
        {
            AudioManager.Instance.OnClickSound();
            AudioManager.Instance.FindAllAudioSouceandMuteThem();
        }
    }

    void MyUpdate()
    {
        // This is the y component of the rotation quaternion, not an angle in degrees, and the
        // limits below are compared against it.
        Current_Y_Angle = transform.rotation.y;

        if (transform.rotation.y >= -0.35f)
        {
            if (transform.rotation.y <= 0.34f)
            {
                if (LookRight)
                {
                    transform.RotateAround(transform.position, Vector3.up, 1f);

                    // Swapping here also lets the left branch below turn back in this same call.
                    if (transform.rotation.y >= 0.339f)
                    {
                        LookLeft = true;
                        LookRight = false;
                    }
                }
            }
        }
        if (transform.rotation.y >= -0.35f)
        {
            if (transform.rotation.y <= 0.35f)
            {
                if (LookLeft)
                {
                    transform.RotateAround(transform.position, -Vector3.up, 1f);

                    if (transform.rotation.y <= -0.33f)
                    {
                        LookLeft = false;
                        LookRight = true;
                    }
                }
            }
        }
    }


    void OnDisable()
    {
        // Without this, each re-enable would stack another MyUpdate repeat.
        CancelInvoke();
    }

}
