/*
 * Checks scene dressing: the lasting fruit canvas and fade panel, pooled particle effects,
 * spinning gems, holders that destroy themselves, and the triggers and bumper of the game scene.
 * Probe counts the OnCollisionEnter messages sent to the object it is added to.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class DressingTests : GameTest {

	class Probe : MonoBehaviour {
		public int collisions;
		void OnCollisionEnter(Collision collision) { collisions++; }
	}

	[Fact]
	public void J18_PanelsAndCameraFollowTheSceneAndOneCanvasStays() {
		Load("Logo");
		GameObject canvas = GameObject.FindWithTag("FruitCanvas");
		Load("Menu");
		Play("GameScene");
		Assert.Same(canvas, GameObject.FindGameObjectsWithTag("FruitCanvas").Single());
		new GameObject("Fruit").transform.parent = canvas.transform.GetChild(0).GetChild(0);
		GameObject newcomer = (GameObject)Object.Instantiate(canvas);
		Engine.Frame();
		// Once a copy of the canvas exists and a frame has run, the copy is the only object tagged
		// FruitCanvas.
		Assert.Same(newcomer, GameObject.FindGameObjectsWithTag("FruitCanvas").Single());
		Assert.True(Camera.main.enabled);
		Animator panel = GameObject.Find("FadePanel").GetComponent<Animator>();
		panel.SetBool("fadeOn", true);
		Wait(0.15f);
		Assert.False(panel.GetBool("fadeOn"));
	}

	[Fact]
	public void J18_EffectsArePooledRestartTheirEmissionSpinAndGo() {
		Play("GameScene");
		Destroy[] blocks = Blocks;
		blocks[0].DeleteBlock(false);
		ParticleSystem sparks = GameObject.Find("Sparks(Clone)").GetComponent<ParticleSystem>();
		// Emission is off right after DeleteBlock and on after one frame. After 1 s the sparks
		// object is inactive, and the next block reuses that same instance.
		Assert.False(sparks.enableEmission);
		Engine.Frame();
		Assert.True(sparks.enableEmission && sparks.isPlaying);
		Wait(1);
		Assert.False(sparks.gameObject.activeSelf);
		blocks[1].DeleteBlock(false);
		Assert.True(sparks.gameObject.activeSelf);
		Assert.Single(Object.FindObjectsOfType<ParticleSystem>(), p => p.name == "Sparks(Clone)");

		GameObject diamond = (GameObject)Object.Instantiate(GameObject.Find("G").GetComponent<GemList>().GiveDiamond(), new Vector3(2, 0, 0), Quaternion.identity);
		diamond.rigidbody.isKinematic = true;
		Wait(0.1f);
		Assert.NotEqual(Quaternion.identity, diamond.transform.rotation);

		GameObject holder = new GameObject("Holder");
		new GameObject("Child").transform.parent = holder.transform;
		holder.AddComponent<CFX_AutodestructWhenNoChildren>();
		Wait(0.1f);
		Assert.True(holder != null);
		Object.Destroy(holder.transform.GetChild(0).gameObject);
		Wait(0.1f);
		Assert.True(holder == null);

		for(int i = 0; i < 5; i++) Find<ParticleManager>("ParticleManager").PlayParticles(new Vector3(1, 2, 3));
		// Five requests at one point leave only four systems playing there.
		Assert.Equal(4, Object.FindObjectsOfType<ParticleSystem>().Count(p => p.isPlaying && p.transform.position.Equals(new Vector3(1, 2, 3))));
	}

	[Fact]
	public void J18_TheTriggerDestroysTheInvisibleWallLetsTheBallPassAndTheBumperDelegates() {
		Play("GameScene");
		GameObject ball = Release();
		GameObject falling = new GameObject("Falling");
		falling.AddComponent<Rigidbody>();
		falling.AddComponent<BoxCollider>();
		Move(falling, 4, -7.5f, 0, -5);
		// A falling box near the bottom is gone within 0.2 s. The ball, moved up from y 4.3, then
		// passes 4.6 while still rising.
		Wait(0.2f);
		Assert.True(falling == null);

		Move(ball, 0, 4.3f, 0, 6);
		Wait(0.06f);
		Assert.True(ball.transform.position.y > 4.6f && ball.rigidbody.velocity.y > 0);

		Probe probe = ball.AddComponent<Probe>();
		Move(ball, -2.9f, -1.6f, 0, -6);
		Wait(0.1f);
		// Two OnCollisionEnter messages reach the ball within 0.1 s of moving it to (-2.9, -1.6).
		Assert.Equal(2, probe.collisions);
	}
}
