/*
 * Saves a 4x supersized screenshot when H is pressed, numbering files with a counter kept in
 * PlayerPrefs across sessions.
 */
using UnityEngine;

public class CaptureScreen : MonoBehaviour {
    public int counter;
	// Use this for initialization
	void Start () {

        counter = PlayerPrefs.GetInt("counter");
	}
	
	// Update is called once per frame
	void Update () {

        if (Input.GetKeyDown(KeyCode.H))
        {
            counter++;
            // The file name uses the saved counter, read before the incremented value is stored.
            Application.CaptureScreenshot("Assets/ScreenShoots/ScreenShot"+PlayerPrefs.GetInt("counter")+".png",4);
            PlayerPrefs.SetInt("counter", counter);
        }
        
	}
   public void ScreenShoot()
    {
        Application.CaptureScreenshot("Assets/ScreenShoots/ScreenShot" + PlayerPrefs.GetInt("counter") + ".png", 4);
    }
}
