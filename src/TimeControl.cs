/*
 * Caches the BlockCounter of the assigned blocks object and this object's Animator at start;
 * timePassing and controlledFixed are inspector values.
 */
using UnityEngine;

public class TimeControl : MonoBehaviour {

    public GameObject blocks;
    private BlockCounter counter;
    private Animator timeAnimator;
    public float timePassing = 1;
    public float controlledFixed = 0.02f;
	
    // Use this for initialization
	void Start () {
        // blocks must be assigned before Start runs.
        counter = blocks.GetComponent<BlockCounter>();
        timeAnimator = GetComponent<Animator>();
    }
	
}
