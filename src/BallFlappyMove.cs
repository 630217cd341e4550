/*
 * Drives the player ball: a diagonal launch on start, then each mouse-button release pushes it up
 * and alternately left or right. Its vertical speed is clamped, and every frame it clears any
 * Blocks child within touchRadius after applying that block's power-up.
 */
using UnityEngine;
using System.Collections;

public class BallFlappyMove : MonoBehaviour {

	private bool switchMove;

	private bool first;

	public float moveForce = 1000f;

	public float touchRadius;

	private GameObject blocks;

	void Start()
	{
		blocks = GameObject.FindWithTag("Blocks");
		FirstBounce();
	}

	public void FirstBounce()
	{
		if(!first)
		{
			first = true;
			// The launch goes up-right, and toggling switchMove here makes the first tap push
			// up-left.
			rigidbody.AddForce((Vector2.up*2 + Vector2.right*2)*moveForce);
			switchMove = !switchMove;
			StartCoroutine(DisactivateHelp());
		}
	}

	IEnumerator DisactivateHelp()
	{
		yield return new WaitForSeconds(1.5f);
		transform.GetChild(1).gameObject.SetActive(false);
	}

	// Update is called once per frame
	void Update () {

		if(Input.GetMouseButtonUp(0) || Input.GetMouseButtonUp(1))
		{
			if(switchMove)
			{
				rigidbody.AddForce((Vector2.up*2 - Vector2.right*4)*moveForce);
				switchMove = !switchMove;
			}
			else
			{
				rigidbody.AddForce((Vector2.up*2 + Vector2.right*4)*moveForce);
				switchMove = !switchMove;
			}
		}

		// The clamp keeps vertical speed within ±10 and leaves horizontal speed as it is.
		if(rigidbody.velocity.y > 10f)
		{
			rigidbody.velocity = new Vector3(rigidbody.velocity.x, 10f);
		}

		if(rigidbody.velocity.y < -10f)
		{
			rigidbody.velocity = new Vector3(rigidbody.velocity.x, -10f);
		}

		for(int i=0; i<blocks.transform.childCount; i++)
		{
			Transform child = blocks.transform.GetChild(i);
			
			if(Vector2.Distance(child.position, transform.position) < touchRadius)
			{
				GetComponent<PowerUpController>().PowerUpEffect(child.gameObject);
				child.GetComponent<Destroy>().DeleteBlock(true);
			}
		}
	}
}
