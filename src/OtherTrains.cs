/*
 * A train waits until the tagged signal shows red, then hides green and moves along local x at 10
 * units per second in 0.01 s steps. Past 100 units from the signal it restores green, shows the
 * arrow and destroys itself.
 */
using UnityEngine;

public class OtherTrains : MonoBehaviour {
    public SignalLights signallights;
    public float CurrentSpeed = 0;
    public GameObject Arrow;
    public bool Move = false;
	// Use this for initialization
	void Start () {
        // Needs an object tagged "signal" that has a SignalLights component.
        signallights = GameObject.FindWithTag("signal").GetComponent<SignalLights>();
        CurrentSpeed = 0;
        InvokeRepeating("MyUpdate", 0.01f, 0.01f);
	}
     void MyUpdate()
    {
         if (Move)
         {
             // One step of the 0.01 s repeat, which can run several times a frame.
             this.transform.Translate(CurrentSpeed * 0.01f, 0, 0);


             float distance = Vector3.Distance(transform.position, signallights.transform.position);

             Debug.Log("distance: " + distance);

             if (distance > 100)
             {
                 signallights.RedLight.SetActive(false);
                 signallights.GreenLight.SetActive(true);
                 Arrow.SetActive(true);
                 Destroy(this.gameObject);
             }
         }
        if (signallights.RedLight.activeInHierarchy.Equals(true))
        {
            if (Move == false)
            {
                Move = true;
                signallights.GreenLight.SetActive(false);
                CurrentSpeed = 10;
            }
        }
    }
}
