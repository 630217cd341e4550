/*
 * Plays "GameScene" through the shared base and checks how a level behaves: the generated grid and
 * its colours, diamond levels, breaking blocks for score and fruit, and the three ways a level
 * ends. Each test either steers the ball with Release, Shoot and Move or deletes blocks directly,
 * advances time with Wait or single frames, then reads the score text, the block counter,
 * PlayerPrefs, ES2 and the engine's printed "sound" lines.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class LevelTests : GameTest {

	[Fact]
	public void J7_ALevelIsAMirroredGridInOneRandomColour() {
		Play("GameScene", firstRun: 0);
		LevelColor colour = GameObject.FindWithTag("Blocks").GetComponent<CreateLevel>().GetLevelColor();
		Destroy[] blocks = Blocks;
		Assert.Equal(colour.levelName + blocks.Length, Counter.fullLevelName);
		float middle = blocks.Average(b => b.transform.position.x);
		// Each block must have exactly one partner mirrored across the average x: the two x values
		// sum to twice the middle within 0.01, with the same y and material. A block on the axis
		// counts as its own partner; with middle 0, a block at x 0 pairs only with itself.
		Assert.All(blocks, b => Assert.Single(blocks, m => System.Math.Abs(m.transform.position.x + b.transform.position.x - 2 * middle) < 0.01f
			&& m.transform.position.y == b.transform.position.y && m.renderer.material == b.renderer.material));
		Assert.All(blocks, b => Assert.Contains(b.renderer.material, colour.materials.Concat(colour.altMaterials)));
		Assert.Equal(colour.colors[0], Ball.renderer.material.color);
		Assert.Equal(colour.colors[2], Find<TextMesh>("Score").color);
		Assert.Equal(colour.colors[1].r, GameObject.FindWithTag("FruitCanvas").transform.GetChild(3).GetComponent<UnityEngine.UI.Image>().color.r);
		Assert.DoesNotContain(blocks, b => b.diamondBlock);
		Assert.Equal("Welcome! / Tap tap!", Note("Line"));
		// The opening is logged before the music, both within two seconds of the scene starting.
		Wait(2);
		Assert.Contains("sound opening\nsound music", Log);
	}

	[Fact]
	public void J7_ADiamondLevelHasOneDiamondBlockAndItsNote() {
		// Every level name is made a diamond level first, so whichever level gets generated holds
		// one diamond block.
		AllDiamondLevels();
		Play("GameScene");
		Assert.Single(Blocks, b => b.diamondBlock);
		Assert.Equal("Diamond / Level!", Note("Line"));
	}

	[Fact]
	public void J9_ABrokenBlockScoresByComboAndDropsFruitFromComboTwo() {
		Play("GameScene");
		GameObject ball = Release();
		Destroy[] blocks = Blocks;
		// Shoot sets the ball 0.4 below the block, moving up at 6, and waits 0.1 s for the hit.
		Shoot(ball, blocks[0]);
		Assert.Matches("sound blockHit[12]", Log);
		Assert.Equal(1, Counter.GetComboCount());
		// The first break is combo 1 and scores 50; the second adds 100, making 150, and only from
		// combo two does a fruit drop.
		Assert.Equal(50, Score);
		GameObject effect = GameObject.Find("Sparks(Clone)");
		Assert.Equal(blocks[0].transform.position, effect.transform.position);
		Assert.Empty(Object.FindObjectsOfType<Catchable>());
		Shoot(ball, blocks[1]);
		Assert.Equal(50 + 100, Score);
		Assert.Single(Object.FindObjectsOfType<Catchable>());
		Assert.Equal(1, Counter.GetFruitsAmount());
		// After 0.3 s both broken blocks have left the container, so two fewer are found.
		Wait(0.3f);
		Assert.Equal(blocks.Length - 2, Blocks.Length);
	}

	[Fact]
	public void J9_TheDiamondBlockDropsADiamondAndFourBlocksLeftCanBeTouched() {
		Play("GameScene");
		Destroy[] blocks = Blocks;
		// The diamond flag is set by hand, so deleting this block must drop a "diamond(Clone)".
		blocks[0].diamondBlock = true;
		blocks[0].DeleteBlock(false);
		Assert.Single(Object.FindObjectsOfType<Catchable>(), c => c.name == "diamond(Clone)");
		// A message is showing first, so the check below sees the "Touch / the blocks!" note
		// replace it.
		Find<TextsScript>("Texts").ShowMessage("Fire", "ball!");
		// Deletes every block from index 1 up to Length - 5, leaving the last four; with 20
		// blocks, indices 1 to 15 go and 16 to 19 stay.
		for(int i = 1; i < blocks.Length - 4; i++) blocks[i].DeleteBlock(false);
		Assert.Equal("Touch / the blocks!", Note("Message"));
		Destroy last = blocks[blocks.Length - 1];
		Wait(0.4f);
		// Every fruit is moved down to y -8, so the pointer below lands on the block and not on a
		// fruit.
		foreach(Catchable fruit in Object.FindObjectsOfType<Catchable>()) fruit.transform.position = new Vector3(0, -8, 0);
		Point(last.transform.position.x, last.transform.position.y);
		Wait(0.4f);
		// Unity's == reports a destroyed component as null, which is how the touched block is seen
		// to be gone.
		Assert.True(last == null);
		Assert.Equal(3, Blocks.Length);
	}

	/// <summary>
	/// Deletes every block, then moves each fruit to y -8, away from where the pointer touches.
	/// </summary>
	static void ClearLevel() {
		foreach(Destroy block in Blocks) block.DeleteBlock(false);
		foreach(Catchable fruit in Object.FindObjectsOfType<Catchable>()) fruit.transform.position = new Vector3(0, -8, 0);
	}

	[Fact]
	public void J12_AClearedLevelSavesTheCountersAndLoadsTheNextRandomScene() {
		Play("GameScene");
		PlayerPrefs.SetInt("levelsInARow", 1);
		PlayerPrefs.SetInt("FingerSeen", 1);
		// With no diamond notes left, the next scene shows the streak note rather than a diamond
		// note.
		NoDiamondLevels();
		string level = Counter.fullLevelName;
		Release();
		string fruit = CatchFruit();
		ClearLevel();
		Wait(0.6f);
		Assert.Contains("sound congratulations", Log);
		Assert.True(GameObject.Find("FadePanel").GetComponent<Animator>().GetBool("fadeOn"));
		Wait(1);
		Assert.InRange(Application.loadedLevel, 3, 6);
		// The cleared level's own key reads 1, the streak rises from the 1 set above to 2, and
		// worldCursor reads 3.
		Assert.Equal((1, 2, 3), (PlayerPrefs.GetInt(level), PlayerPrefs.GetInt("levelsInARow"), PlayerPrefs.GetInt("worldCursor")));
		Assert.True(ES2.Load<int>("playerCurrentScore") > 0);
		Assert.Equal(1, PlayerPrefs.GetInt(fruit + "C"));
		// getsHarder reads 0.1 to three decimal places after one cleared level.
		Assert.Equal(0.1f, PlayerPrefs.GetFloat("getsHarder"), 3);
		Engine.Frame();
		// One more frame lets the next scene write its notes.
		Assert.Equal("2 levels / in a row", Note("Line"));
	}

	[Fact]
	public void J12_ABallEscapingUpEndsTheLevelWithoutCountingIt() {
		Play("GameScene");
		// Putting the ball at y 10.5, above the field, ends the level as an escape.
		Release().transform.position = new Vector3(0, 10.5f, 0);
		Wait(0.1f);
		// Exactly one coroutine is owned by the counter, so the end of the level starts only once.
		Assert.Single(Engine.coroutines, c => c.owner == Counter);
		Wait(1.5f);
		Assert.Equal(0, PlayerPrefs.GetInt("levelsInARow"));
		Assert.Equal(0, PlayerPrefs.GetInt("missionAccomplished"));
		Assert.Equal(2, PlayerPrefs.GetInt("worldCursor"));
	}

	[Fact]
	public void J12_ALostBallEndsTheGameAndEntersTheHighScores() {
		AllDiamondLevels();
		Play("GameScene");
		PlayerPrefs.SetInt("FingerSeen", 1);
		GameObject ball = Release();
		Shoot(ball, Blocks[0]);
		// y -6.9 is below the paddle, so the ball counts as lost.
		ball.transform.position = new Vector3(0, -6.9f, 0);
		Wait(0.1f);
		Assert.False(ball.activeSelf);
		Assert.Single(Engine.coroutines, c => c.owner == Counter);
		Assert.Contains("sound ballOut", Log);
		Wait(1.5f);
		// The single 50-point break becomes the best high score, and getsHarder goes back to 0.
		Assert.Equal(50, HighScoreList.hSList.GetHighestScore());
		Assert.Equal((1, 0f), (PlayerPrefs.GetInt("justGameOver"), PlayerPrefs.GetFloat("getsHarder")));
		Engine.Frame();
		Assert.Equal("Game's / not over", Note("Line"));
		Assert.Equal(0, Score);
	}
}
