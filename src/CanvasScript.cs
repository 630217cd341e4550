/*
 * Keeps one canvas alive across scene loads: a newcomer whose first grandchild has children
 * replaces the stored instance, and any other copy destroys itself.
 */
using UnityEngine;

public class CanvasScript : MonoBehaviour {
	public static CanvasScript instance;

	public Camera uiCamera;

	void Awake(){
		if(instance == null){
			DontDestroyOnLoad(gameObject);
			instance = this;
		}
		else if(instance != this && transform.GetChild(0).GetChild(0).childCount > 0){
			Destroy(instance.gameObject);
			DontDestroyOnLoad(gameObject); // Säilytetään itse Canvas
			instance = this;
		}
		else{
			Destroy(gameObject);
		}	
	}

}
