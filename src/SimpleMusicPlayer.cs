/*
 * Plays the beginning clip once and then switches to looping music shortly before that clip ends.
 * This happens on start when PlayerPrefs flags a game over, or whenever FirstRun is called.
 */
using UnityEngine;
using System.Collections;

public class SimpleMusicPlayer : MonoBehaviour {

    public AudioClip beginnging;
	public AudioClip gameEnd;
    public AudioClip music;


    // Use this for initialization
    void Start()
    {
        // A missing key reads as 0, so nothing plays on start before the first game over.
        if (PlayerPrefs.GetInt("justGameOver") == 1)
            StartCoroutine(PlayBeginning());
    }
    
    
    public void FirstRun()
    {
        StartCoroutine(PlayBeginning());
    }

    IEnumerator PlayBeginning()
    {
        audio.clip = beginnging;
        audio.loop = false;
        audio.Play();
        // The switch comes 0.2 s before the clip ends; a clip shorter than that gives a negative
        // wait, which finishes at once.
        yield return new WaitForSeconds(audio.clip.length - 0.2f);
        audio.clip = music;
        audio.loop = true;
        audio.Play();
    }

	
}
