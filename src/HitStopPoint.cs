/*
 * Ends the level when a Player-tagged body first collides with this stop point. An arrival speed
 * below 5 counts as a win; otherwise the level fails with the parking message and a blast effect.
 * Either way, the player is stopped and the camera switches view.
 */
using UnityEngine;


public class HitStopPoint : MonoBehaviour
{
    /// <summary>
    /// Latches after the first player contact, so later collisions are ignored. Nothing in this
    /// file clears it.
    /// </summary>
    public bool isHit;

    void OnCollisionEnter(Collision Other)
    {
		if (Other.transform.CompareTag("Player") && isHit == false)
        {
            isHit = true;
            // The comparison is strict: a speed of 4.9 wins, while exactly 5 fails.
            if(Player.CurrentSpeed < 5)
            {
                GameManager.Instance.ShowGameOverPanel(true);

            }
            else
            {
                GameManager.Instance.ShowGameOverPanel(false);
                // Set after ShowGameOverPanel. The fail sub-panel becomes visible only after that
                // method's delay.
                GameManager.Instance.LevelFailText.text = GameDataBase.HitWithParkingPoint;
                Player.FireBlast.SetActive(true);
            }
          
            // Runs for both a win and a fail, so the player's speed is zeroed either way.
            Player.CurrentSpeed = 0;
            Player.Requiredspeed = 0;
            Camera.main.GetComponent<CameraMovement>().ChangePlayerCamViewOnBlast();
        }
    }
}
