/*
 * Checks world changes at the end of a world and the random elements. PlayAtWorldEnd sets
 * worldCursor 5 and the world before loading GameScene, with a seed that picks the random element.
 */
using UnityEngine;
using Xunit;

public class WorldTests : GameTest {

	// A later run that has seen five levels of the given world; the seed picks whether random
	// elements come first (seed 1: none).
	void PlayAtWorldEnd(int world, int seed = 1) {
		Load("Logo");
		NoDiamondLevels();
		PlayerPrefs.SetInt("firstRun", 1);
		PlayerPrefs.SetInt("worldCursor", 5);
		PlayerPrefs.SetInt("world", world);
		UnityEngine.Random.seed = seed;
		Load("GameScene");
		Wait(0.1f);
	}

	[Fact]
	public void J14_FromWorldCursorFiveTheNextWorldStarts() {
		string[] notes = { "Isometric / Zone!", "We / set sail", " / ", "touch 'n / release" };
		string[] animations = { "isometric", "aboard", "none", "big" };
		for(int world = 0; world < 4; world++) {
			PlayAtWorldEnd(world);
			// The world advances modulo 4, so 3 goes to 0, and worldCursor restarts at 1.
			Assert.Equal(((world + 1) % 4, 1), (PlayerPrefs.GetInt("world"), PlayerPrefs.GetInt("worldCursor")));
			Assert.Equal(notes[world], Note("Line"));
			// World 2 sets no flag and its note is two empty lines.
			Assert.Equal(world != 2, GameObject.Find("Blocks").GetComponent<Animator>().GetBool(animations[world]));
		}
		PlayAtWorldEnd(0);
		Assert.StartsWith("B", Counter.fullLevelName);
	}

	[Fact]
	public void J14_AfterSailingTheSmallBallComes() {
		PlayAtWorldEnd(1);
		PlayerPrefs.SetInt("worldCursor", 5);
		// Sending the ball above the field after sailing ends the level; the next release brings a
		// ball scaled to 0.25.
		Release().transform.position = new Vector3(0, 11, 0);
		Wait(1.6f);
		Assert.Equal(1, PlayerPrefs.GetInt("PrepareSmall"));
		Assert.Equal("PlayerBall", Release().name);
		Assert.Equal(0.25f, Ball.transform.localScale.x);
	}

	[Fact]
	public void J14_RandomElementsDropTheBlocksOrTurnTheCameraAndTheBlockPrefabIsReset() {
		PlayAtWorldEnd(0, 2);
		Assert.Equal("Whoopsy! / ", Note("Line"));
		// Seed 2 moves the camera; seed 13 drops the blocks by making the prefab non-kinematic.
		Assert.Equal(-0.02812624f, Camera.main.transform.position.x);
		PlayAtWorldEnd(0, 13);
		Rigidbody prefab = Find<RandomWacky>("RandomWacky").BlockPrefab.rigidbody;
		Assert.False(prefab.isKinematic);
		float y = Blocks[0].transform.position.y;
		Wait(0.2f);
		Assert.True(Blocks[0].transform.position.y < y);
		Release().transform.position = new Vector3(0, 11, 0);
		Wait(1.6f);
		// After the level ends, and also on Quit, the prefab is kinematic again without gravity.
		Assert.True(prefab.isKinematic);
		Assert.False(prefab.useGravity);
		PlayAtWorldEnd(0, 13);
		prefab = Find<RandomWacky>("RandomWacky").BlockPrefab.rigidbody;
		Quit();
		Assert.True(prefab.isKinematic);
	}
}
