/*
 * Checks catching in the game scene. Blocks are broken until a Catchable drops, and it is then
 * caught by the paddle, touched, or let fall past. Score, fruit counters and per-fruit levels are
 * read back, and the diamond test restarts the game to see that the acquisition was stored.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class CatchTests : GameTest {

	// Breaks blocks until the combo drops a fruit, and returns it once it has started.
	static Catchable DropFruit() {
		// Stops at the first block whose removal leaves a Catchable and lets one frame run. Single
		// fails if there are no Catchables or several.
		foreach(Destroy block in Blocks) {
			block.DeleteBlock(false);
			if(Object.FindObjectsOfType<Catchable>().Length > 0) break;
		}
		Engine.Frame();
		return Object.FindObjectsOfType<Catchable>().Single();
	}

	static FruitLevelCounter Levels { get { return Find<FruitLevelCounter>("FruitLevelCounter"); } }

	[Fact]
	public void J10_CaughtFruitScoresByTheCatchComboAndCountsTowardItsLevel() {
		Play("GameScene");
		Release();
		Catchable fruit = DropFruit();
		string name = fruit.fruitName;
		int score = Score;
		Move(fruit.gameObject, 0, -4.1f, 0, -3);
		Wait(0.2f);
		Assert.True(fruit == null);
		Assert.Equal(score + 100, Score);
		Assert.Equal(1, Levels.GetBits(name));
		Assert.Equal("1", Find<TextMesh>("FruitCount").text);
		Assert.Equal(0, Counter.GetFruitsAmount());

		fruit = DropFruit();
		score = Score;
		Touch(fruit.gameObject);
		Assert.True(fruit == null);
		// The second catch in a row scores 200, against 100 for the first, following the catch
		// combo.
		Assert.Equal(score + 200, Score);

		fruit = DropFruit();
		score = Score;
		Move(fruit.gameObject, 0, -7.5f);
		Engine.Frame();
		Assert.True(fruit == null);
		// A fruit moved to y -7.5 is lost: the score is unchanged, and FruitCount stays at 2 from
		// the two earlier catches.
		Assert.Equal((score, "2", 0), (Score, Find<TextMesh>("FruitCount").text, Counter.GetFruitsAmount()));
	}

	[Fact]
	public void J10_EveryTenthFruitLotsAPowerUp() {
		Play("GameScene");
		Release();
		// Starting from 8, the next two catches make 9 and then 10, and only the tenth brings a
		// power-up.
		Find<TextMesh>("FruitCount").text = "8";
		Catchable fruit = DropFruit();
		Touch(fruit.gameObject);
		Assert.Null(Ball.GetComponent<PowerUpController>().currentPowerUp);
		fruit = DropFruit();
		Touch(fruit.gameObject);
		PowerUp powerUp = Ball.GetComponent<PowerUpController>().currentPowerUp;
		Assert.Equal(powerUp.activatedMessage + " / " + powerUp.activatedMessage2, Note("Message"));
	}

	[Fact]
	public void J10_AFruitLevelTakesThreeThenFiveThenSixBits() {
		Play("GameScene");
		int[] levels = Enumerable.Range(0, 14).Select(i => { Levels.AddBits("kiwi"); return Levels.GetLevel("kiwi"); }).ToArray();
		// Holds the level after each add. The 3rd, 8th and 14th adds raise it, which takes 3, then
		// 5, then 6 bits, and the bit count returns to 0 on each rise.
		Assert.Equal(new[] { 1, 1, 2, 2, 2, 2, 2, 3, 3, 3, 3, 3, 3, 4 }, levels);
		Assert.Equal(0, Levels.GetBits("kiwi"));
	}

	[Fact]
	public void J11_ACaughtDiamondScoresAndIsAcquiredForTheLevel() {
		AllDiamondLevels();
		Play("GameScene");
		Release();
		string level = Counter.fullLevelName;
		Blocks.Single(b => b.diamondBlock).DeleteBlock(false);
		Engine.Frame();
		Catchable diamond = Object.FindObjectsOfType<Catchable>().Single(c => c.fruitName == "diamond");
		int score = Score;
		Move(diamond.gameObject, 0, -4.1f, 0, -3);
		Wait(0.2f);
		Assert.Equal(score + 5000, Score);
		Assert.Equal("Diamond / acquired!", Note("Message"));
		Quit();
		Restart();
		Load("Logo");
		Assert.True(LevelsToComplete.instance.DiamondAcquired(level));
	}
}
