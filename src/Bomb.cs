/*
 * Ends a level when the player collides with this object: it spawns a blast effect, halts the
 * player through static Player fields, switches the camera to its blast view and sets the fail
 * reason by this object's tag. Three seconds later it shows the game-over panel.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class Bomb : MonoBehaviour {
    public bool isHit = false;
    public GameObject Blast;


    void OnCollisionEnter(Collision Other)
    {
        Debug.Log("Other name " + Other.transform.tag);
        if (Other.transform.CompareTag("Player") && !isHit)
        {
            // Set first so later collisions with the player are ignored.
            isHit = true;
            Instantiate(Blast, transform.position, transform.rotation);
            Player.FireBlast.SetActive(true);
            Player.CurrentSpeed = 0;
            Player.Requiredspeed = 0;
            Camera.main.GetComponent<CameraMovement>().ChangePlayerCamViewOnBlast();

            if (transform.CompareTag("AIOtherTrain"))
            {
                transform.GetComponent<OtherTrains>().CancelInvoke();
                transform.GetComponent<OtherTrains>().Move = false;
                StartCoroutine(WaitForDestory(3.0f));
                GameManager.Instance.LevelFailText.text = GameDataBase.HitWithOtherTrain;
            }
            else
            {
                GameManager.Instance.LevelFailText.text = GameDataBase.HitWithPillars;
                StartCoroutine(WaitForDestory(3.0f));
            }

        }
    }


    IEnumerator WaitForDestory(float wTime)
    {
        yield return new WaitForSeconds(wTime);
        // Stops physics on an AI train's body before the panel appears.
        if (transform.gameObject.CompareTag("AIOtherTrain"))
        {
            transform.GetComponent<Rigidbody>().isKinematic = true;
        }
        GameManager.Instance.ShowGameOverPanel(false);
    }

}
