/*
 * Declares HighScoreList and Symmetry fields and an empty Start method.
 */
using UnityEngine;

public class LiveTileClass : MonoBehaviour {

	HighScoreList hSList;
	Symmetry symmetry;


	void Start () {

	}


}
