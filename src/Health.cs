/*
 * Counts ball hits on the finger at 10 health each. When health reaches zero it disables
 * MoveFinger and plays the hit animation, then either deactivates the finger if
 * missionAccomplished is 1 or recovers with its starting health after 0.6 s.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class Health : MonoBehaviour {

	public float health;
	private float fullHealth;

	private Animator animator;

	public List<AudioClip> fingerHitSounds;
	public AudioClip fingerComeBack;

	void Start()
	{
		animator = transform.parent.GetComponent<Animator>();
		fullHealth = health;
	}

	void OnCollisionEnter(Collision collision)
	{
		if(collision.contacts[0].otherCollider.tag.Equals("PlayerBall"))
		{
			audio.clip = fingerHitSounds[Random.Range(0, fingerHitSounds.Count)];
			audio.Play();
			health -= 10f;
		}

		// This is checked on every collision, not only on ball hits; e.g. health 20 reaches 0 on
		// the second hit.
		if(health <= 0)
		{
			StartCoroutine(Recover());
		}
	}

	IEnumerator Recover()
	{
		GetComponent<MoveFinger>().enabled = false;
		animator.SetBool("hit", true);
		yield return new WaitForSeconds(0.3f);
		if(PlayerPrefs.GetInt("missionAccomplished") == 1)
		{
			gameObject.SetActive(false);
		}
		else
		{
			animator.SetBool("hit", false);
			health = fullHealth;
			yield return new WaitForSeconds(0.3f);
			GetComponent<MoveFinger>().enabled = true;
		}
	}

	void PlayComeBack()
	{
		audio.clip = fingerComeBack;
		audio.Play();
	}
}
