/*
 * Finishes the level when the player ball hits the hole: it plays a random clip, deactivates the
 * ball and reports "Birdie" to BlockCounter.
 */
using UnityEngine;
using System.Collections.Generic;

public class GolfHoleScript : MonoBehaviour {

	private GameObject blocks;

	public List<AudioClip> audioEffects;

	void Start () {
		blocks = GameObject.FindWithTag("Blocks");
	}

	void OnCollisionEnter(Collision collision)
	{
		if(collision.contacts[0].otherCollider.tag.Equals("PlayerBall"))
		{
			audio.clip = audioEffects[Random.Range(0, audioEffects.Count)];
			audio.Play();
			collision.contacts[0].otherCollider.gameObject.SetActive(false);
			blocks.GetComponent<BlockCounter>().LevelCompleted("Birdie");
		}
	}
}
