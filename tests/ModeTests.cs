/*
 * Checks the special scenes: Flappy's tap-driven ball, the Enemies cutter ball and enemy win, the
 * Golf hole and the Tutorial finger. Each plays its scene through the base, releases the ball,
 * then places it with Move and advances time by frames or Wait.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class ModeTests : GameTest {

	[Fact]
	public void J15_FlappyTapsPushTheBallUpLeftThenUpRight() {
		Play("Flappy");
		GameObject ball = Release();
		// Gravity is off so the velocities set by Move change only through the scene's scripts.
		ball.rigidbody.useGravity = false;
		Transform help = ball.transform.GetChild(1);
		Move(ball, 0, 0, 0, 30);
		Engine.Frame();
		// An upward speed of 30 is brought down to 10 within one frame.
		Assert.Equal(10, ball.rigidbody.velocity.y);
		Move(ball, 0, 0);
		// Taps alternate: the first pushes the ball left past -3.9, the next right past 3.9.
		Tap(0, -4);
		Assert.True(ball.rigidbody.velocity.x < -3.9f);
		Move(ball, 0, 0);
		Tap(0, -4);
		Assert.True(ball.rigidbody.velocity.x > 3.9f);
		Assert.True(help.gameObject.activeSelf);
		Wait(1.5f);
		Assert.False(help.gameObject.activeSelf);
		Destroy block = Blocks[0];
		Move(ball, block.transform.position.x + 0.4f, block.transform.position.y);
		Wait(0.4f);
		Assert.True(block == null);
	}

	[Fact]
	public void J15_FlappysBallRestsOnThePaddleUntilTheFirstTapLaunchesIt() {
		Play("Flappy");
		GameObject ball = Ball;
		Wait(3);
		// The ball rests at -4.5 + 0.125 + 0.15 = -4.225 to three decimals and is not lost over
		// three seconds.
		Assert.Equal(-4.5f + 0.125f + 0.15f, ball.transform.position.y, 3);
		Assert.DoesNotContain("sound ballOut", Log);
		Tap(0, -4);
		Wait(0.1f);
		Assert.True(ball.transform.position.y > -4);
	}

	[Fact]
	public void J15_TheCutterBallCutsFromABudgetThatGrowsEachSecond() {
		Play("Enemies");
		GameObject ball = Release();
		CutterBall cutter = ball.GetComponent<CutterBall>();
		Move(ball, 0, -3);
		Wait(2.5f);
		// After 2.5 seconds the cut budget reads 2.
		Assert.Equal(2, cutter.deepOfCut);
		GameObject only = new GameObject("CutOnly") { tag = "Finish" };
		cutter.cutOnly = only;
		Destroy[] blocks = Blocks;
		// Only objects tagged like cutOnly get cut: block 1, tagged Finish and placed under the
		// ball, is cut once, the budget drops from 2 to 1 and stays there, and block 0 survives.
		blocks[1].tag = "Finish";
		Move(ball, blocks[0].transform.position.x, blocks[0].transform.position.y - 0.3f);
		Move(blocks[1].gameObject, blocks[0].transform.position.x, blocks[0].transform.position.y - 0.65f);
		Engine.Frame();
		Assert.Equal(1, cutter.deepOfCut);
		Engine.Frame();
		Assert.Equal(1, cutter.deepOfCut);
		Wait(0.3f);
		Assert.Equal(blocks.Length - 1, Blocks.Length);
		Assert.True(blocks[1] == null);
	}

	[Fact]
	public void J15_TheBallInTheGolfHoleTurnsEveryBlockIntoFruit() {
		Play("Golf");
		GameObject ball = Release();
		Shoot(ball, GameObject.Find("Hole").transform);
		Assert.Contains("sound birdie", Log);
		Assert.False(ball.activeSelf);
		// The wait gives 0.07 s to each of 32 blocks plus 0.3 s, after which no block is left.
		Wait(0.07f * 32 + 0.3f);
		Assert.Empty(Blocks);
	}

	[Fact]
	public void J15_OnceAllEnemiesAreGoneEveryBlockTurnsIntoFruit() {
		Play("Enemies");
		Release();
		GameObject[] enemies = Object.FindObjectsOfType<EnemyScript>().Select(e => e.gameObject).ToArray();
		Assert.Equal(2, enemies.Length);
		Object.Destroy(enemies[0]);
		// With one enemy still present the level is not won.
		Wait(0.1f);
		Assert.False(GameObject.FindWithTag("Blocks").GetComponent<WinningConditions>().win);
		Object.Destroy(enemies[1]);
		Wait(0.07f * 32 + 0.3f);
		Assert.True(GameObject.FindWithTag("Blocks").GetComponent<WinningConditions>().win);
		Assert.Empty(Blocks);
	}

	[Fact]
	public void J15_LeavingAClearedEnemiesLevelWhileAnEnemyIsLeftIsNoWin() {
		Play("Enemies");
		Release();
		// The level is ended as "Birdie" while an enemy remains; once every fruit is caught,
		// congratulations still play.
		Counter.LevelCompleted("Birdie");
		Wait(3);
		foreach(Catchable fruit in Object.FindObjectsOfType<Catchable>()) {
			// A fruit destroyed while earlier ones are caught reads as null and is skipped.
			if(fruit != null) Touch(fruit.gameObject);
		}
		Wait(3);
		Assert.Contains("sound congratulations", Log);
	}

	// Holds the paddle aside and lets the ball fall past it onto the finger.
	static void Miss(GameObject ball, GameObject finger) {
		// Pointing at -2.7 holds the paddle to the left; the ball then falls at 6 from y -5.1 at
		// the finger's x.
		Point(-2.7f, -4.5f);
		Move(ball, finger.transform.position.x, -5.1f, 0, -6);
		Wait(0.1f);
	}

	[Fact]
	public void J15_TheTutorialFingerUnderThePaddleFollowsTheBallAndRecoversFromHits() {
		Play("Tutorial");
		GameObject ball = Release(), finger = GameObject.Find("Finger");
		Assert.Equal(1, PlayerPrefs.GetInt("FingerSeen"));
		int blocks = Blocks.Length;
		// 250 pointer moves keep the paddle under the ball, long enough to break at least one
		// block.
		for(int i = 0; i < 250; i++) Point(ball.transform.position.x, -4.5f);
		Assert.True(Blocks.Length < blocks);
		Move(ball, 1.5f, -3);
		Wait(0.5f);
		Assert.Equal(1.5f, finger.transform.position.x, 2);
		finger.SendMessage("PlayComeBack");
		Assert.EndsWith("sound fingerComeBack", Log.Trim());
		Animator hand = GameObject.Find("Hand").GetComponent<Animator>();
		// The first miss only logs fingerHit; the second sets "hit" and disables MoveFinger, "hit"
		// clears after 0.3 s and MoveFinger returns after 0.6 s.
		Miss(ball, finger);
		Assert.Contains("sound fingerHit", Log);
		Assert.False(hand.GetBool("hit"));
		Miss(ball, finger);
		Assert.True(hand.GetBool("hit"));
		Assert.False(finger.GetComponent<MoveFinger>().enabled);
		Wait(0.3f);
		Assert.False(hand.GetBool("hit"));
		Wait(0.3f);
		Assert.True(finger.GetComponent<MoveFinger>().enabled);
		// With missionAccomplished set, two more misses hide the finger after 0.3 s.
		PlayerPrefs.SetInt("missionAccomplished", 1);
		Miss(ball, finger);
		Miss(ball, finger);
		Wait(0.3f);
		Assert.False(finger.activeSelf);
		GameObject.Find("TutorialSounds").SendMessage("playTutorialSound");
		Assert.EndsWith("sound tutorial", Log.Trim());
	}
}
