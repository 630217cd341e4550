/*
 * Clicking loads loadScene on first run or with alwaysNavigateTo set, else the saved random scene;
 * an empty loadScene does nothing.
 */
using UnityEngine;

public class SceneButton : MonoBehaviour {
	public bool alwaysNavigateTo;
	public string loadScene;
	
	void OnMouseDown () {
		if(loadScene != string.Empty){
			if (PlayerPrefs.GetInt ("firstRun") == 0 || alwaysNavigateTo) {
				Application.LoadLevel (loadScene);
			} else {
				Application.LoadLevel(PlayerPrefs.GetInt("randomScene", 2));
			}
		}
	}
}
