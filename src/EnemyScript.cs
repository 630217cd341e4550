/*
 * Moves an enemy by random impulses and keeps WinningConditions.conditional counting live enemies:
 * it is incremented in Start and decremented in OnDestroy.
 */
using UnityEngine;

public class EnemyScript : MonoBehaviour {

	private Vector2[] directions;

	private WinningConditions winConditions;

	void Start () {
		directions = new Vector2[5];
		directions[0] = Vector2.right;
		directions[1] = -Vector2.right;
		directions[2] = Vector2.up;
		directions[3] = -Vector2.up;
		directions[4] = Vector2.zero;

		winConditions = GameObject.FindWithTag("Blocks").GetComponent<WinningConditions>();
		winConditions.conditional ++;

		// After a 1.3–2 s start, this picks one of five directions every 0.7 s; the zero entry
		// means no push.
		InvokeRepeating("MoveEnemy", Random.Range(1.3f, 2f), 0.7f);
	}

	void OnDestroy()
	{
		winConditions.conditional --;
	}

	private void MoveEnemy()
	{
			rigidbody.AddForce(directions[Random.Range(0, directions.Length)]*50f);
	}
}
