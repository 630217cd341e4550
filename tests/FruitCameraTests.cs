/*
 * Checks FruitCameraCreate's collection of caught fruit: how many fruits go under each side
 * holder, which catches end with a power-up, what survives Quit and Restart, and how the mixer
 * launches the rocket.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class FruitCameraTests : GameTest {

	static FruitCameraCreate FruitCamera { get { return Find<FruitCameraCreate>("FruitCamera"); } }

	// Catches fruit one by one, with no power-up on before each catch.
	static PowerUpController Catch(int count) {
		PowerUpController powerUps = Ball.GetComponent<PowerUpController>();
		// Disabling before each catch means any non-null currentPowerUp afterwards came from the
		// batch's last catch.
		for(int i = 0; i < count; i++) {
			powerUps.DisablePowerUp();
			CatchFruit();
		}
		return powerUps;
	}

	[Fact]
	public void J21_CaughtFruitFillsTheSidesInTurnAndIsKeptAcrossRuns() {
		Play("GameScene");
		Move(Release(), 0, -3);
		Assert.NotNull(Catch(11).currentPowerUp);
		Assert.NotNull(Catch(12).currentPowerUp);
		Assert.Null(Catch(1).currentPowerUp);
		// Twenty-three fruits sit under one holder and the 24th under another. Catches 11 and 23
		// ended with a power-up and catch 24 did not.
		Assert.Equal(new[] { 23, 1 }, FruitCamera.collectedFruits.GroupBy(f => f.transform.parent.name).Select(g => g.Count()));
		Quit();
		Restart();
		Play("GameScene");
		Assert.Equal(24, FruitCamera.collectedFruits.Count);
		Assert.Null(Ball.GetComponent<PowerUpController>().currentPowerUp);
		Assert.Equal("PlaceHolder1", FruitCamera.collectedFruits.Last().transform.parent.name);
	}

	[Fact]
	public void J21_TheFourthSideScoresAndStartsOver() {
		Load("Logo");
		// The 73 saved fruits fill sides of 23, 14 and 23 and put 13 on the fourth. One more catch
		// scores 25000 on top of that catch's 100 and leaves a single fruit under PlaceHolder0.
		ES2.Save(Enumerable.Repeat("kiwi", 23 + 14 + 23 + 13).ToList(), "collectedFruitCamera");
		Play("GameScene");
		Move(Release(), 0, -3);
		Assert.Equal("PlaceHolder3", FruitCamera.collectedFruits.Last().transform.parent.name);
		int score = Score;
		Assert.NotNull(Catch(1).currentPowerUp);
		Engine.Frame();
		Assert.Equal(score + 25000 + 100, Score);
		Assert.Equal("PlaceHolder0", FruitCamera.collectedFruits.Single().transform.parent.name);
	}

	[Fact]
	public void J21_ReleasedFruitStopsWhenItLandsAndTheMixerLaunchesTheRocket() {
		Play("GameScene");
		CatchFruit();
		CatchFruit();
		GameObject.Find("FruitCamera").SendMessage("EnableKinematic");
		Wait(1);
		Assert.Equal(2, FruitCamera.collectedFruits.Count);
		Assert.All(FruitCamera.collectedFruits, f => Assert.True(f.rigidbody.isKinematic && f.transform.position.y < 1000));
		GameObject mixer = GameObject.Find("Mixer");
		mixer.transform.position = new Vector3(1000, 1001.5f, 1000);
		Wait(0.04f);
		Assert.True(mixer == null);
		Assert.NotNull(GameObject.Find("Rocket(Clone)"));
		Assert.NotNull(GameObject.Find("MixerBubbles(Clone)"));
	}
}
