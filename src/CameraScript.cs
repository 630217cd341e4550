/*
 * Turns this object's camera on only in scenes 2 to 6.
 */
using UnityEngine; // Kameran toiminta

public class CameraScript : MonoBehaviour {
	void OnLevelWasLoaded(int level){
		if(level >= 2 && level <= 6){
			camera.enabled = true;
		} else{
			camera.enabled = false;
		}
	}
}
