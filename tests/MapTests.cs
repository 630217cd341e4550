/*
 * Checks the level map placed under the Logo: its slot names are the first of LevelsToComplete's
 * levels, a restart keeps the same names even with another seed, and the LevelCounter scene marks
 * acquired diamonds apart from the rest and counts them.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class MapTests : GameTest {

	static TextMesh[] Slots() { return GameObject.FindWithTag("LevelsToComplete").transform.Cast<Transform>().Select(t => t.GetComponent<TextMesh>()).ToArray(); }

	[Fact]
	public void J19_TheLevelMapIsMadeOnceAndShowsAcquiredDiamondsInLevelCounter() {
		Load("Logo");
		string[] names = Slots().Select(s => s.text).ToArray();
		Assert.Equal(LevelsToComplete.instance.GetLevels().Take(names.Length), names);
		Quit();
		Restart();
		// A different seed after the restart; equal names then show the map is not made again from
		// the seed.
		UnityEngine.Random.seed = 99;
		Load("Logo");
		Assert.Equal(names, Slots().Select(s => s.text));
		Assert.All(Slots(), s => Assert.False(s.GetComponent<Renderer>().enabled));

		LevelsToComplete.instance.AddDiamondAcquired(names[1]);
		Load("LevelCounter");
		Engine.Frame();
		TextMesh acquired = Slots()[1];
		Assert.False(acquired.GetComponent<Renderer>().enabled);
		// The acquired slot hides its text and holds one child under its first child, while every
		// other slot shows in red.
		Assert.Equal(1, acquired.transform.GetChild(0).childCount);
		Assert.All(Slots().Where(s => s != acquired), s => Assert.True(s.GetComponent<Renderer>().enabled && s.color.Equals(Color.red)));
		Assert.Equal("1", GameObject.Find("Acquired").GetComponent<TextMesh>().text);
		Assert.Equal("" + names.Length, GameObject.Find("Total").GetComponent<TextMesh>().text);
	}
}
