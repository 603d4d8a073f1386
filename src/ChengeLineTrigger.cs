/*
 * Sets the static Player.IsChangeLine flag when a collider whose parent is tagged Player enters or
 * leaves this trigger, with IsTriggered pairing each exit to an earlier enter.
 */
using UnityEngine;

public class ChengeLineTrigger : MonoBehaviour {

    public bool IsTriggered = false;

    protected void OnTriggerEnter(Collider Other)
    {
        Debug.Log("ChengeLineTriiger: " + IsTriggered +"  Other: "+Other.name);
        if (Other.transform.parent.CompareTag("Player") && !IsTriggered)
        {
            // Blocks repeat enters until the matching exit clears it.
            IsTriggered = true;
            Player.IsChangeLine = true;
            Debug.Log("ChangeLine :"+ Player.IsChangeLine);
        }
    }
    protected void OnTriggerExit(Collider Other)
    {
        
        if (Other.transform.parent.CompareTag("Player") && IsTriggered)
        {
            IsTriggered = false;
            Player.IsChangeLine = true;
            Debug.Log("ChangeLine  done:" + Player.IsChangeLine);
        }
    }


}
