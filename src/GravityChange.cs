using UnityEngine;

/// <summary>
/// Has only an empty constructor and an empty FixedUpdate callback.
/// </summary>
public class GravityChange : MonoBehaviour {
	
	public GravityChange(){
	}
	
	void FixedUpdate () {
	}
}
