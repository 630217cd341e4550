/*
 * Plays whatever clip is already set on this object's AudioSource.
 */
using UnityEngine;

public class TutorialSounds : MonoBehaviour {
    
    public void playTutorialSound()
    {
        audio.Play();
    }
}
