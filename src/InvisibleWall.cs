/*
 * Ignores collisions with the player ball and pushes any collider named "Block" slightly upward at
 * each contact point.
 */
using UnityEngine;

public class InvisibleWall : MonoBehaviour {

	void Start () {
		Physics.IgnoreCollision(gameObject.collider, GameObject.FindWithTag("PlayerBall").collider);
	}

	void OnCollisionEnter(Collision collision) {
		foreach (ContactPoint contact in collision.contacts) {
			if(contact.otherCollider.name.Equals("Block")){
				contact.otherCollider.rigidbody.AddForce(new Vector3(0,1,0));
			}
		}
	}
}
