/*
 * Lets the ball cut blocks from a budget: deepOfCut grows by one each second up to deepOfCutMax,
 * and each Blocks child cut within touchRadius spends one, so cutting stops when the budget
 * reaches zero.
 */
using UnityEngine;

public class CutterBall : MonoBehaviour {

	private GameObject blocks;

	public float touchRadius;

	public int deepOfCut;

	public int deepOfCutMax;

	public GameObject cutOnly;

	void Start()
	{
		blocks = GameObject.FindWithTag("Blocks");
		InvokeRepeating("AddDeepCounter", 1f, 1f);
	}

	void AddDeepCounter()
	{
		if(deepOfCut < deepOfCutMax)
		{
			deepOfCut ++;
		}
	}

	// Update is called once per frame
	void Update () 
	{

		if(deepOfCut > 0)
		{
			for(int i=0; i<blocks.transform.childCount; i++)
			{
				Transform child = blocks.transform.GetChild(i);
				
				// With cutOnly set, only children sharing its tag are cut; e.g. a budget of 2 with
				// four matching blocks in range cuts the first two in child order.
				if(cutOnly != null)
				{
					if(Vector2.Distance(child.position, transform.position) < touchRadius && deepOfCut > 0 && child.tag == cutOnly.tag && child.collider.enabled)
					{
						GetComponent<PowerUpController>().PowerUpEffect(child.gameObject);
						child.GetComponent<Destroy>().DeleteBlock(true);
						deepOfCut --;
					}
				}
				else
				{
					if(Vector2.Distance(child.position, transform.position) < touchRadius && deepOfCut > 0 && child.collider.enabled)
					{
						GetComponent<PowerUpController>().PowerUpEffect(child.gameObject);
						child.GetComponent<Destroy>().DeleteBlock(true);
						deepOfCut --;
					}
				}
			}
		}
	}
}
