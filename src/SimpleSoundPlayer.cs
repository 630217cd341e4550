/*
 * Keeps a twenty-slot int array as a ring queue of fruit catch combos. PlayFruitCatch stores the
 * combo at playQueueIndexLast, and Update plays the entry at playQueueIndexFirst through
 * PlayFromQueue once the previous sound has finished. Both indexes wrap at the end of the array,
 * and allPlayed tells whether the queue is empty.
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

    void Update()
    {
        if (!allPlayed && !audio.isPlaying)
            PlayFromQueue();
    }

    public void PlayFruitCatch(int combo)
    {
        AddToQueue(combo);
    }

    private void AddToQueue(int combo)
    {
        playQueue[playQueueIndexLast] = combo;
        playQueueIndexLast = (playQueueIndexLast + 1) % playQueue.Length;
        allPlayed = false;
    }

    private AudioClip GiveFromQueue()
    {
        // The stored value is wrapped by the clip count, so 23 with five clips plays clip 3. An
        // empty list divides by zero.
        return fruitSounds[playQueue[playQueueIndexFirst] % fruitSounds.Count];
    }

    private void PlayFromQueue()
    {
        audio.clip = GiveFromQueue();
        if (audio.clip != null)
        {
            playQueueIndexFirst = (playQueueIndexFirst + 1) % playQueue.Length;
            audio.Play();
            CheckIfAllPlayed();
        }
    }

    private void CheckIfAllPlayed()
    {
        allPlayed = playQueueIndexFirst == playQueueIndexLast;
    }
}
