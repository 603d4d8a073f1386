using System;
using UnityEngine;

/// <summary>
/// The player's train. Speed and the line change are static, so the triggers, bombs and the stop
/// point reach them without a reference.
/// </summary>
public class Player : MonoBehaviour
{
    public static GameObject FireBlast;
    public static float CurrentSpeed;
    public static float Requiredspeed;
    public static bool IsChangeLine;

    // Static fields cannot be set in the inspector, so the fire effect comes in through this one.
    // It stays outside the train, which is hidden on a crash.
    public GameObject Fire;
    public CamTarget BlastCamera;
    public float SpeedStep = 10f;
    public float Acceleration = 5f;
    public float ChangeLineDistance = 4f;

    void Awake()
    {
        FireBlast = Fire;
    }

    void Update()
    {
        if (Input.GetKeyDown(KeyCode.UpArrow))
        {
            Requiredspeed += SpeedStep;
        }
        if (Input.GetKeyDown(KeyCode.DownArrow))
        {
            Requiredspeed = Math.Max(0, Requiredspeed - SpeedStep);
        }

        // Speed follows the required speed at a fixed rate, so stopping at the station needs room.
        float step = Acceleration * Time.deltaTime;
        CurrentSpeed = CurrentSpeed < Requiredspeed ? Math.Min(CurrentSpeed + step, Requiredspeed) : Math.Max(CurrentSpeed - step, Requiredspeed);
        transform.Translate(CurrentSpeed * Time.deltaTime, 0, 0);

        if (IsChangeLine)
        {
            // The sign flips so that the next change brings the train back.
            transform.Translate(0, 0, ChangeLineDistance);
            ChangeLineDistance = -ChangeLineDistance;
            IsChangeLine = false;
        }
    }

    /// <summary>
    /// Starts the blast camera, which leaves the train before the train is hidden.
    /// </summary>
    public void ChangeCamOnBlast()
    {
        BlastCamera.enabled = true;
    }
}
