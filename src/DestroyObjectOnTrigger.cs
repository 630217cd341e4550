/*
 * Destroys any object whose collider enters this object's trigger.
 */
using UnityEngine;

public class DestroyObjectOnTrigger : MonoBehaviour {

	void OnTriggerEnter (Collider _collider) 
    {
        Destroy(_collider.gameObject);
    }
}
