using UnityEngine;

public class ExitApp : MonoBehaviour {
	
	// Use this for initialization
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
		if(Input.GetKey("escape"))
			Application.LoadLevel("Menu");
	}
	
	void OnApplicationQuit(){
		PlayerPrefs.SetInt("levelsInARow", 0);
		PlayerPrefs.SetInt("justGameOver", 0);
		PlayerPrefs.SetInt("levelsSeen", 0);
	}
}
