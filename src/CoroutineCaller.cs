/*
 * Runs an action after a delay: DoAction starts a coroutine that skips one frame, waits the given
 * seconds, then calls the action; Awake keeps one persistent instance and destroys later copies.
 */
using UnityEngine;
using System.Collections;
using System;

public class CoroutineCaller : MonoBehaviour {
    public static CoroutineCaller instance;

	public void DoAction (Action action, float waitTime) {
		StartCoroutine(DoActionInternal(action, waitTime));
	}

	IEnumerator DoActionInternal (Action action, float waitTime) {
		yield return null;

		yield return new WaitForSeconds(waitTime);

		action();
	}

    void Awake()
    {
        // only single instance
        if (instance)
            DestroyObject(gameObject);
        else
        {
            DontDestroyOnLoad(gameObject);
            instance = this;
        }
    }
}
