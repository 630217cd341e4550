/*
 * Sits on the Blocks object and counts live enemies in conditional: EnemyScript raises it in Start
 * and lowers it in OnDestroy. Once the count has been above zero and is back at zero while Blocks
 * is active (not while its scene unloads), win is set and BlockCounter.CheckIfComplete turns the
 * remaining blocks into fruit.
 */
using UnityEngine;

public class WinningConditions : MonoBehaviour {

	public bool win;
	private bool counted;
	private int _conditional;

	public int conditional {
		get { return _conditional; }
		set {
			_conditional = value;
			if(_conditional > 0) {
				counted = true;
			} else if(counted && !win && gameObject.activeInHierarchy) {
				win = true;
				GetComponent<BlockCounter>().CheckIfComplete();
			}
		}
	}
}
