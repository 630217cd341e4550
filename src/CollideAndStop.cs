/*
 * On any collision while below height 1002, freezes this body by making it kinematic, then walks
 * the fruit camera's collected list, looking at frozen fruits above 1000.5.
 */
using UnityEngine;
using System.Collections.Generic;

	
	public class CollideAndStop : MonoBehaviour {
		
		GameObject fruitCamera;
		List<GameObject> collected;
		bool MixerCreated;
	
		// Use this for initialization
		void Start () {
		fruitCamera = GameObject.FindWithTag("FruitCamera");
		collected = fruitCamera.GetComponent<FruitCameraCreate>().collectedFruits;
		}
			
		void OnCollisionEnter(Collision collision){
			if(transform.position.y < 1002)
			{
				rigidbody.isKinematic = true;
				foreach(GameObject col in collected)
				{
				if(col.rigidbody.isKinematic)
					{
					if(col.transform.position.y > 1000.5f)
						{
						}
					}
				}
			}
			}
	
}
