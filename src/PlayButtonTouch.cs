/*
 * On click, sends players whose firstRun pref is 0 or unset to HelpPage, else loads the saved
 * random scene (default 2); Escape saves prefs and quits.
 */
using UnityEngine;

public class PlayButtonTouch : MonoBehaviour {

	void OnMouseDown () {
		if (PlayerPrefs.GetInt ("firstRun") == 0) {
			Application.LoadLevel ("HelpPage");
		} else {
			if(audio!=null)
				audio.PlayOneShot(audio.clip);
			Application.LoadLevel(PlayerPrefs.GetInt("randomScene", 2));
		}
	}
	
	// Update is called once per frame
	void Update () {
		if(Input.GetKey(KeyCode.Escape)){
			PlayerPrefs.Save();
			Application.Quit();
		}
	}
}
