/*
 * Plays the game scene and checks the ball and paddle under taps, pointer moves, placed velocities
 * and simulated waits: release at speed 6, bounces off the paddle's edge, speed changes around a
 * slow-down line, and late wall hits.
 */
using UnityEngine;
using Xunit;

public class BallTests : GameTest {

	[Fact]
	public void J8_TheBallWaitsOnThePaddleUntilATapAfterHalfASecond() {
		Play("GameScene");
		GameObject ball = Ball, paddle = GameObject.Find("Player paddle");
		Tap(1, -4);
		Assert.Same(paddle.transform, ball.transform.parent);
		Assert.Equal(1, ball.transform.position.x, 3);
		Release();
		Assert.Null(ball.transform.parent);
		Assert.Null(GameObject.FindWithTag("Respawn"));
		Wait(0.1f);
		Assert.True(ball.rigidbody.velocity.y > 0);
		Assert.Equal(6, ball.rigidbody.velocity.magnitude, 3);
	}

	[Fact]
	public void J8_ThePaddleFollowsThePointerWithinItsLimitsAndScrollsTheWalls() {
		Play("GameScene");
		Transform paddle = GameObject.Find("Player paddle").transform;
		Material wall = GameObject.Find("BackWall").renderer.material;
		Point(1.5f, 0);
		Assert.Equal(1.5f, paddle.position.x, 3);
		Assert.Equal(0.01f, wall.GetTextureOffset("_MainTex").x, 4);
		Point(-5, 0);
		// Pointer positions far to each side give the paddle's limits, -2.857467 and 2.855467,
		// which are not symmetric about 0.
		Assert.Equal(-2.857467f, paddle.position.x, 4);
		Point(5, 0);
		Assert.Equal(2.855467f, paddle.position.x, 4);
	}

	[Fact]
	public void J8_AnEdgeHitOnThePaddleTurnsTheBallAndResetsTheCombos() {
		Play("GameScene");
		GameObject ball = Release();
		Counter.AddCombo();
		Move(ball, 0.6f, -4.1f, 0, -6);
		Wait(0.1f);
		Assert.Equal(0, Counter.GetComboCount());
		Assert.Contains("sound paddleHit", Log);
		Vector3 v = ball.rigidbody.velocity;
		Assert.True(v.y > 0);
		// Atan2(v.x, v.y) is the angle measured from straight up toward +x, so the ball leaves
		// about 35.75 degrees right of vertical.
		Assert.Equal(35.75, System.Math.Atan2(v.x, v.y) * 180 / System.Math.PI, 2);
	}

	[Fact]
	public void J8_AboveTheSlowDownLineTheBallSpeedsUpWithATrailWhichGoesBelowIt() {
		Play("GameScene");
		GameObject ball = Release();
		Move(ball, 0, 0, 0, -6);
		Wait(0.3f);
		Assert.True(ball.rigidbody.velocity.magnitude > 6.5f);
		Transform trail = ball.transform.GetChild(0);
		Assert.Equal("Trail(Clone)", trail.name);
		// By 0.7 s the speed is back to exactly 6 and the trail has been unparented; by 1.3 s the
		// trail itself is destroyed.
		Wait(0.4f);
		Assert.Equal(6, ball.rigidbody.velocity.magnitude, 3);
		Assert.Null(trail.parent);
		Wait(0.6f);
		Assert.True(trail == null);
	}

	[Fact]
	public void J8_GetsHarderRaisesTheSlowDownLineAndTheTopSpeed() {
		Play("GameScene");
		PlayerPrefs.SetFloat("getsHarder", 0.7f);
		GameObject ball = Release();
		Move(ball, 0, -0.5f, 0, -7);
		Wait(0.04f);
		// With getsHarder at 0.7, a speed of 7 at y -0.5 is brought down to 6, while a speed of 13
		// at y 0.8 keeps growing.
		Assert.Equal(6, ball.rigidbody.velocity.magnitude, 3);
		Move(ball, 0, 0.8f, 0, 13);
		Wait(0.04f);
		Assert.True(ball.rigidbody.velocity.magnitude > 13);
	}

	[Fact]
	public void J8_AWallHitSevenSecondsAfterThePaddleLiftsTheBallForTwoSeconds() {
		Play("GameScene");
		GameObject ball = Release();
		Move(ball, 0, -3);
		Wait(6.9f);
		// This wall hit comes about 6.94 s after release, too early to turn the force on; the next
		// comes at about 7.08 s and does. Putting the ball back at (0, -3) in between ends the
		// overlap, so the second hit counts as a new Enter event.
		Move(ball, -2.85f, -3, -6, 0);
		Wait(0.04f);
		Assert.False(ball.GetComponent<ConstantForce>().enabled);
		Move(ball, 0, -3);
		Wait(0.1f);
		Move(ball, -2.85f, -3, -6, 0);
		Wait(0.04f);
		Assert.True(ball.GetComponent<ConstantForce>().enabled);
		Wait(2);
		Assert.False(ball.GetComponent<ConstantForce>().enabled);
	}
}
