/*
 * Slides this object sideways to follow the ball tagged PlayerBall, and on start sets FingerSeen
 * in PlayerPrefs, which BlockCounter reads when it picks scenes.
 */
using UnityEngine;
using System.Collections;

public class MoveFinger : MonoBehaviour {
	
	GameObject ball;
	bool pendingMove = false;

	float startX;
	float targetX;
	float moveWait;

	// Use this for initialization
	void Start () {
		PlayerPrefs.SetInt("FingerSeen", 1);
		ball = GameObject.FindWithTag("PlayerBall");
	}

	void MoveTowards(float coordinateX){ // Tämä liikuttaa servaimen pallon x-koordinaatin kohdalle
		pendingMove = true;
		startX = transform.position.x;
		targetX = coordinateX;
		StartCoroutine(moving(0.01f));
	}
	/// <summary>
	/// Each step lerps from the fixed start toward the target with the fraction doubling: 0.01,
	/// 0.02, 0.04 up to 0.64, then 1.28, which Lerp clamps to the target, ending the move.
	/// </summary>
	IEnumerator moving(float lerpTime){
		yield return new WaitForSeconds(moveWait);
		float newX = Mathf.Lerp (startX, targetX, lerpTime);
		transform.position = new Vector3(newX, transform.position.y, transform.position.z);
		if(lerpTime < 0.98f){
			lerpTime += lerpTime;
			StartCoroutine(moving(lerpTime));
		} else{
			pendingMove = false;
		}
	}
	
	// Update is called once per frame
	void Update () {
		if(((ball.transform.position.x < transform.position.x) || 
			(transform.position.x < ball.transform.position.x)) && !pendingMove){
			MoveTowards(ball.transform.position.x);
		}
	}
}
