using UnityEngine;

public class HelpPageScript : MonoBehaviour {

	// Update is called once per frame
	void Update () {
	 if (Input.GetKey("escape"))
       Application.LoadLevel("Menu");
	}
}
