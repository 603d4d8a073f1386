/*
 * Moves the camera between preset view points; after a blast it jumps to the last point, hides the
 * player, then every three seconds cuts to a random other point without end.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class CameraMovement : MonoBehaviour {

    public List<Transform> CamViewsPoints;
    public Player PlayerScript;
    
	// Use this for initialization
	void Start () {
        PlayerScript = GameManager.Instance.PlayerController.GetComponent<Player>();
	}

    public void ChangeCamViewPosition(int CamPosNo)
    {
        transform.position = CamViewsPoints[CamPosNo].position;
        transform.rotation = CamViewsPoints[CamPosNo].rotation;
    }

    public void ChangePlayerCamViewOnBlast()
    {
        PlayerScript.ChangeCamOnBlast();
        ChangeCamViewPosition(CamViewsPoints.Count-1);
        PlayerScript.gameObject.SetActive(false);
        StartCoroutine(ChangeCamAfterWaitForSec(3f));

    }

    IEnumerator ChangeCamAfterWaitForSec(float WaitForSec)
    {
        // Integer Range excludes its upper bound, so the last (blast) view is never picked: with
        // four points the result is 0, 1 or 2.
        int random = UnityEngine.Random.Range(0, CamViewsPoints.Count-1);
        yield return new WaitForSeconds(WaitForSec);
        ChangeCamViewPosition(random);
        StartCoroutine(ChangeCamAfterWaitForSec(3f));
    }
	
}
