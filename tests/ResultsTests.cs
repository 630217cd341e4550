/*
 * Seeds bits and level prefs for two fruits, opens Results and checks each fruit's "bits of total"
 * text, its level and how far its progress bar has run.
 */
using UnityEngine;
using Xunit;

public class ResultsTests : GameTest {

	[Fact]
	public void J20_EachFruitShowsItsBitsAndLevelAndItsBarStopsAtItsShare() {
		Load("Logo");
		PlayerPrefs.SetInt("kiwiBits", 2);
		PlayerPrefs.SetInt("kiwiLevel", 1);
		PlayerPrefs.SetInt("orangeBits", 4);
		PlayerPrefs.SetInt("orangeLevel", 3);
		Load("Results");
		Wait(2);
		Transform kiwi = GameObject.Find("kiwi").transform, orange = GameObject.Find("orange").transform;
		// 2 of 3 and 4 of 6 are both two thirds, so both bars stop between 0.66 and 0.7; banana
		// has no prefs and its bar stays at 0.
		Assert.Equal(("2 of 3", "1"), (kiwi.GetChild(1).GetComponent<TextMesh>().text, kiwi.GetChild(2).GetComponent<TextMesh>().text));
		Assert.Equal(("4 of 6", "3"), (orange.GetChild(1).GetComponent<TextMesh>().text, orange.GetChild(2).GetComponent<TextMesh>().text));
		Assert.InRange(kiwi.GetChild(3).GetComponent<Animation>()["ProgressBar"].time, 0.66f, 0.7f);
		Assert.InRange(orange.GetChild(3).GetComponent<Animation>()["ProgressBar"].time, 0.66f, 0.7f);
		Assert.Equal(0, GameObject.Find("banana").transform.GetChild(3).GetComponent<Animation>()["ProgressBar"].time);
	}
}
