/*
 * Builds the high-score screen: Start reads the parsed table from HighScoreList and, for up to ten
 * entries with a positive score, spawns a text prefab 0.8 units further below the first child's
 * position each time. Escape returns to the Menu scene.
 */
using System.Collections.Generic;
using UnityEngine;

public class HighScoreScene : MonoBehaviour {
	public GameObject scorePrefab;
	
	HighScoreList highScoreList;

	Vector3 startingPosition;

	void Start () {
		startingPosition = transform.GetChild(0).position;

		highScoreList = FindObjectOfType<HighScoreList>();
		List<Score> highScoreTable = highScoreList.highScoreTableInternal;

		// The table is null after ResetDialogue clears it, so nothing is drawn then.
		if (highScoreTable != null) {
			int size = (highScoreTable.Count > 10) ? 10 : highScoreTable.Count;
			for (int i = 0; i < size; i++) {
				if (highScoreTable[i].score > 0) {
					GameObject go = (GameObject)Instantiate(scorePrefab,
					                                        new Vector3(startingPosition.x, startingPosition.y - (i * 0.8f)),
					                                        Quaternion.identity);
					go.GetComponent<TextMesh> ().text = (i + 1) + ". " + highScoreTable[i].score;
					go.transform.parent = transform;
				}
			}
		}
	}

	void Update () {
		if(Input.GetKey(KeyCode.Escape)){
			Application.LoadLevel("Menu");
		}
	}
}
