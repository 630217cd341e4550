/*
 * At Start, writes the current diamond count and the number of children under the Symmetry object
 * into two child text meshes.
 */
using UnityEngine;

public class DiamondsTextScript : MonoBehaviour {

	// Use this for initialization
	void Start () {
		Symmetry sym = GameObject.FindWithTag("LevelsToComplete").GetComponent<Symmetry>();
		transform.GetChild(0).GetComponent<TextMesh>().text = "" + sym.diamondsCurrent;
		transform.GetChild(1).GetComponent<TextMesh>().text = "" + sym.transform.childCount;
	}
}
