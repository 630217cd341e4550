/*
 * Keeps a twenty-slot int array as a queue of fruit sound indexes. PlayFruitCatch clears
 * allPlayed, and PlayFromQueue plays the entry at playQueueIndexFirst and then moves that index
 * forward.
 */
using UnityEngine;
using System.Collections.Generic;

public class SimpleSoundPlayer : MonoBehaviour {

    public List<AudioClip> fruitSounds;
    private int[] playQueue;
    private int playQueueIndexFirst;
    private int playQueueIndexLast;
    private bool allPlayed = true;


    void Awake()
    {
        // Created in Awake, so the array exists before any other script's Start can call in.
        playQueue = new int[20];
    }

    public void PlayFruitCatch(int combo)
    {
        AddToQueue(combo);
    }

    private void AddToQueue(int combo)
    {
        allPlayed = false;
    }

    private AudioClip GiveFromQueue()
    {
        // The stored value is wrapped by the clip count, so 23 with five clips plays clip 3. An
        // empty list divides by zero, and a front index past 19 throws.
        return fruitSounds[playQueue[playQueueIndexFirst] % fruitSounds.Count];
    }

    private void PlayFromQueue()
    {
        audio.clip = GiveFromQueue();
        if (audio.clip != null)
        {
            playQueueIndexFirst++;
            audio.Play();
            CheckIfAllPlayed();
        }
    }

    private void CheckIfAllPlayed()
    {
        for (int i = 0; i < playQueue.Length; i++ )
        {
            allPlayed = false;
        }
    }
}
