/*
 * Reveals the end-of-route station once the player leaves this trigger: the first exit disables
 * the collider, moves the station to match the track's last child, and activates the stop area and
 * stop point that Start hid.
 */
using UnityEngine;

public class DestinationStation : MonoBehaviour {
    public Transform TrainStation;
    public Transform TrainTrack;
    public Transform DestinationTrainStation;
    public Transform TrainStationStopArea;
    public GameObject TrainStopPoint;
    private bool IsTriggerExit = false;
	// Use this for initialization
	void Start () {
        TrainStopPoint.SetActive(false);
        TrainStationStopArea.gameObject.SetActive(false);
    }
	
	private void SetFinalDestinationStation()
    {
        DestinationTrainStation = TrainTrack.GetChild(TrainTrack.GetChildCount() - 1);
        // The last track piece's local z, minus 317, becomes the station's local x; y and z are
        // zeroed.
        TrainStation.localPosition = new Vector3(DestinationTrainStation.localPosition.z-317, 0, 0);
    }

    protected void OnTriggerExit(Collider Other)
    {
        if (Other.transform.parent.CompareTag("Player") && !IsTriggerExit)
        {
            IsTriggerExit = true;
            this.GetComponent<BoxCollider>().enabled = false;
            SetFinalDestinationStation();
            TrainStationStopArea.gameObject.SetActive(true);
            TrainStopPoint.SetActive(true);
        }
        
    }
}
