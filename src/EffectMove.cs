using UnityEngine;

public class EffectMove : MonoBehaviour {
	
	//Moving effect when ball is moving.
	public Vector3[] followVectors;
	public int selected = 0;

	// Update is called once per frame
	void Update () {
	
	}
}
