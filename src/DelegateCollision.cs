using UnityEngine;
/*
 * Can be used to delegate collisions for parent GameObject
 * if some similar object is under it.
 * OnCollisionEnter on missionary child GameObject is lost without
 * having a script for delegation.
 */ 

public class DelegateCollision : MonoBehaviour {

	public GameObject PlayerBall;
	
	void OnCollisionEnter(Collision collision){
		if(collision.collider.name == PlayerBall.name)
			PlayerBall.SendMessage("OnCollisionEnter", collision, SendMessageOptions.DontRequireReceiver);
	}
}
