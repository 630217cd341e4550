/*
 * Forces one power-up onto the ball and checks its effect and how long it lasts. Lot removes every
 * other type from the controller's list before drawing, so the draw picks T, and Crowd fills the
 * level with copies so the effect has blocks to reach.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class PowerUpTests : GameTest {

	static PowerUpController Lot<T>(GameObject ball) where T : PowerUp {
		PowerUpController controller = ball.GetComponent<PowerUpController>();
		controller.powerUps.RemoveAll(p => !(p is T));
		controller.LotCurrentPowerUp();
		return controller;
	}

	// Copies of the block behind it until the level holds 33 blocks.
	static void Crowd(Destroy block) {
		Transform blocks = block.transform.parent;
		while(blocks.childCount < 33) ((GameObject)Object.Instantiate(block.gameObject, block.transform.position + new Vector3(0, 0, 1), Quaternion.identity)).transform.parent = blocks;
		Engine.Frame();
	}

	[Fact]
	public void J13_FireballBreaksTheBlocksWithinTwoUnitsOfTheHitBlock() {
		Play("GameScene");
		GameObject ball = Release();
		Lot<Fireball>(ball);
		Assert.Equal("Fire / ball!", Note("Message"));
		Crowd(Blocks[0]);
		Destroy[] blocks = Blocks;
		Destroy target = blocks[0];
		// The set includes the target itself, at distance 0.
		Destroy[] near = blocks.Where(b => Vector3.Distance(b.transform.position, target.transform.position) < 2).ToArray();
		Shoot(ball, target);
		Wait(0.3f);
		// Exactly the blocks 2 or more units away remain, in their old order.
		Assert.Equal(blocks.Except(near), Blocks);
		Assert.Contains("sound fireball", Log);
		Assert.Contains(Object.FindObjectsOfType<ParticleSystem>(), p => p.transform.position.Equals(target.transform.position));
	}

	[Fact]
	public void J13_RowDestroyTurnsTheHitBlocksRowIntoFruit() {
		Play("GameScene");
		GameObject ball = Release();
		Lot<RowDestroy>(ball);
		Crowd(Blocks[0]);
		Destroy[] blocks = Blocks;
		Destroy target = blocks[0];
		Shoot(ball, target);
		Wait(2.5f);
		// Every block in the hit block's gridY row is gone after 2.5 s and the others remain.
		Assert.Equal(blocks.Where(b => b.gridY != target.gridY), Blocks);
		Assert.Contains("sound rowDestroy", Log);
		Assert.NotEmpty(Object.FindObjectsOfType<Catchable>());
	}

	[Fact]
	public void J13_APowerUpLastsForItsShotsAndItsDuration() {
		Play("GameScene");
		PowerUpController controller = Lot<Fireball>(Release());
		Destroy[] blocks = Blocks;
		// Two effects leave the power-up active and the third ends it; a fresh draw also ends
		// after 10.1 s without any shot.
		controller.PowerUpEffect(blocks[0].gameObject);
		controller.PowerUpEffect(blocks[1].gameObject);
		Assert.NotNull(controller.currentPowerUp);
		controller.PowerUpEffect(blocks[2].gameObject);
		Assert.Null(controller.currentPowerUp);
		controller.LotCurrentPowerUp();
		Wait(10.1f);
		controller.PowerUpEffect(blocks[3].gameObject);
		Assert.Null(controller.currentPowerUp);
	}
}
