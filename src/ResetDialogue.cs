/*
 * Confirms clearing high scores: clicking "Yes" deletes the saved table and nulls the in-memory
 * one before returning to HighScores, while "No" or Escape returns without change.
 */
using UnityEngine;

public class ResetDialogue : MonoBehaviour {

	void Update()
	{
		Ray ray = Camera.main.ScreenPointToRay(Input.mousePosition);
		RaycastHit hit;

		if(Physics.Raycast(ray, out hit, 100)){
			if(hit.collider.name == "Yes" && Input.GetMouseButtonDown(0)){
				ES2.Delete("highScoreTable");
				FindObjectOfType<HighScoreList>().highScoreTableInternal = null;
				Application.LoadLevel("HighScores");
			}

			if(hit.collider.name == "No" && Input.GetMouseButtonDown(0)){
				Application.LoadLevel("HighScores");
			}
		}
		
		if(Input.GetKey(KeyCode.Escape)){
			Application.LoadLevel("HighScores");
		}
	}
}
