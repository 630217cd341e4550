/*
 * Animates a fruit's progress bar: the fruit name comes from the label text, the bar takes the
 * label's color, and half a second after Start the animation plays. Update stops it once its time
 * reaches the clip length scaled by collected bits over bits needed, and keeps the bar's x at half
 * its width minus 6.5, pinning its left edge.
 */
using UnityEngine;
using System.Collections;

public class ProgressBar : MonoBehaviour {

	public TextMesh teksti;

	private FruitLevelCounter FruitLevelCounter;
	private int fruitLevel;
	private int fruitLevelBits;
	private string fruitName;

	void Start () {
		fruitName = teksti.text;

        renderer.material.color = teksti.color;
		this.FruitLevelCounter = GameObject.FindGameObjectWithTag ("FruitLevelCounter").GetComponent<FruitLevelCounter> ();
		this.fruitLevel = PlayerPrefs.GetInt (fruitName + "Level", 1);
		this.fruitLevelBits = PlayerPrefs.GetInt (fruitName + "Bits", 0);
		StartCoroutine ("playAnim");
	}

    //DEBUG
	private void DebugLevelBits(){

		fruitLevelBits = Random.Range (0, 3);
	}

	private void SetAnimationStartPoint() {

	} 

	IEnumerator playAnim () {
		yield return new WaitForSeconds (0.5f);
		this.animation.Play ();
	}

	private float CountProgress () {
		// For example a 2-second clip with 5 bits needed and 2 collected stops at 0.8 seconds.
		return ((animation ["ProgressBar"].length / this.FruitLevelCounter.getFruitLevelUp(fruitName)) * this.FruitLevelCounter.GetBits(fruitName));
	}

	private int getFruitLevelUp (int fruitLevel) {
		return 0;
	}

	void Update () {
		this.transform.position = new Vector3 (transform.localScale.x/2 - 6.5f, transform.position.y, transform.position.z);
		if (animation ["ProgressBar"].time >= CountProgress()) {
			this.animation.Stop();
		}
	}
}
