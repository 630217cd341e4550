/*
 * Each physics step casts a 100-unit ray from the main camera through the mouse and calls the
 * parent's Destroy.BlockTouched when the ray hits the parent.
 */
using UnityEngine;

/// Tapa tunnistaa palikan kosketus nonCollision -moodissa
public class BlockTouch : MonoBehaviour {
	private Destroy destroy;
	
	// Use this for initialization
	void Start () {
		destroy = transform.parent.GetComponent<Destroy>();
	}
	
	// Update is called once per frame
	void FixedUpdate () {
		
		Ray ray = Camera.main.ScreenPointToRay(Input.mousePosition);
		RaycastHit hit;
		if(Physics.Raycast(ray, out hit, 100)){
			if(hit.transform == transform.parent){
				destroy.BlockTouched();
			}
			
		}
	}
}
