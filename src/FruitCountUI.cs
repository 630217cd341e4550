/*
 * Shows the fruit total from BlockCounter and adds one per AddFruitUI call. On every tenth fruit
 * it calls the ball's LotCurrentPowerUp, and on destroy it saves the text to PlayerPrefs.
 */
using UnityEngine;

public class FruitCountUI : MonoBehaviour {

	private TextMesh fruitCountText;
	void Start () 
	{
		fruitCountText = GetComponent<TextMesh>();

		GameObject blocks = GameObject.FindWithTag("Blocks");

		if(blocks != null)
			fruitCountText.text = "" + blocks.GetComponent<BlockCounter>().FruitsCatchedOverall();
	}
	
	public void AddFruitUI()
	{
		int currentCount;
		// Unparsable text counts as 0, so the first call yields 1.
		int.TryParse(fruitCountText.text, out currentCount);
		currentCount ++;

		if(currentCount % 10 == 0)
		{
			GameObject ballPlayer = GameObject.FindWithTag("PlayerBall");
			if(ballPlayer != null)
				ballPlayer.GetComponent<PowerUpController>().LotCurrentPowerUp();
		}
		fruitCountText.text = "" + currentCount;
	}


	void OnDestroy()
	{
		if(fruitCountText != null)
			PlayerPrefs.SetString("fruitCount", fruitCountText.text);
	}
}
