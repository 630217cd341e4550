/*
 * Plays a randomly picked clip from one of three inspector-filled lists through this object's
 * AudioSource.
 */
using UnityEngine;
using System.Collections.Generic;

public class Sound : MonoBehaviour
{
    private bool ballout;
    public List<AudioClip> blockHitSounds;
    public List<AudioClip> blockCollideSounds;
    public List<AudioClip> ballOutSounds;

    public void PlaySound()
    {
        // Integer Random.Range excludes its upper bound, so any index from 0 to Count-1 can be
        // picked; an empty list throws.
        audio.clip = blockHitSounds[Random.Range(0, blockHitSounds.Count)];
        audio.Play();
    }

    public void PlayCollideSound()
    {
        audio.clip = blockCollideSounds[Random.Range(0, blockCollideSounds.Count)];
        audio.Play();
    }

    public void PlayBallOutSound()
    {
        // Nothing in this class sets ballout back to false, so each instance plays the ball-out
        // sound only once.
        if (!ballout)
        {
            ballout = true;
            audio.clip = ballOutSounds[Random.Range(0, ballOutSounds.Count)];
            audio.volume = 0.6f;
            audio.Play();    
        }
    }

}
