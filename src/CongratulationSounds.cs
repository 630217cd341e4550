/*
 * Plays the congratulations clip at most once per component, then restores the earlier clip
 * without replaying it.
 */
using UnityEngine;
using System.Collections;

public class CongratulationSounds : MonoBehaviour {


	public AudioClip congratulations;
	private AudioClip previous;
	private bool completed;

	public void Congratulate()
	{
		if(!completed)
		{
			previous = audio.clip;
			completed = true;
			audio.clip = congratulations;
			audio.Play();
			StartCoroutine(ChangeBack());
		}
	}

	public IEnumerator ChangeBack()
	{
		// The clip is the congratulations one here, so this waits its length.
		yield return new WaitForSeconds(audio.clip.length);
		audio.clip = previous;
	}
}
