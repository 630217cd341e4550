/*
 * Each frame casts a ray from the mouse up to 100 units; a left click on a collider named "Reset"
 * opens ResetDialogue.
 */
using UnityEngine;

public class ResetButton : MonoBehaviour {

	void Update()
	{
		Ray ray = Camera.main.ScreenPointToRay(Input.mousePosition);
		RaycastHit hit;
		
		if(Physics.Raycast(ray, out hit, 100))
			if(hit.collider.name == "Reset" && Input.GetMouseButtonDown(0))
				Application.LoadLevel("ResetDialogue");
	}
}
