/*
 * What every test starts from: a fresh engine and data folder, the player's scenes, the engine's
 * printed lines, and input given as the player gives it (world points through the main camera).
 */
using System;
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

public abstract class GameTest : IDisposable {

	protected readonly string data = Path.Combine(Path.GetTempPath(), "game-tests", Guid.NewGuid().ToString("N"));
	protected StringWriter log;

	protected GameTest() {
		Restart();
	}

	// A new start of the game on the same data folder.
	protected void Restart() {
		log = new StringWriter();
		Engine.Reset(data);
		Engine.output = log;
		ES2TypeManager.types = null;
		Scenes.Register();
		UnityEngine.Random.seed = 7;
	}

	protected static void Load(object scene) {
		if(scene is int) Application.LoadLevel((int)scene);
		else Application.LoadLevel((string)scene);
		Engine.Frame();
	}

	protected static void Quit() {
		Application.Quit();
		Engine.Frame();
	}

	protected static Vector3 Screen(float x, float y) { return Camera.main.WorldToScreenPoint(new Vector3(x, y, 0)); }
	protected static void Tap(float x, float y) { Engine.Tap(Screen(x, y)); }
	protected static void Point(float x, float y) { Engine.Point(Screen(x, y)); }
	protected static void Wait(float seconds) { Engine.Wait(seconds); }
	protected static T Find<T>(string name) { return GameObject.Find(name).GetComponent<T>(); }
	protected string Log { get { return log.ToString(); } }

	// A game scene after the Logo, on a later run unless firstRun is 0.
	protected static void Play(object scene, int firstRun = 1) {
		Load("Logo");
		PlayerPrefs.SetInt("firstRun", firstRun);
		Load(scene);
		Engine.Frame();
	}

	// Makes every level name a diamond level.
	protected static void AllDiamondLevels() {
		Load("Logo");
		foreach(string c in new[] { "G", "Y", "P", "B" }) {
			for(int n = 0; n <= 32; n += 2) LevelsToComplete.instance.AddDiamondLevel(c + n);
		}
	}

	// Marks every diamond level acquired, so that no level gets the diamond note.
	protected static void NoDiamondLevels() {
		foreach(string level in LevelsToComplete.instance.GetLevels().Where(LevelsToComplete.instance.ExistsDiamond)) LevelsToComplete.instance.AddDiamondAcquired(level);
	}

	// Frees the ball from the paddle as a player's tap does, and lets it start flying.
	protected static GameObject Release() {
		Wait(0.5f);
		Tap(0, -4);
		Engine.Frame();
		return Ball;
	}

	// Puts the object at x, y on the play field's depth, moving at vx, vy.
	protected static void Move(GameObject go, float x, float y, float vx = 0, float vy = 0) {
		go.transform.position = new Vector3(x, y, go.transform.position.z);
		go.rigidbody.velocity = new Vector3(vx, vy, 0);
	}

	protected static GameObject Ball { get { return GameObject.FindWithTag("PlayerBall"); } }
	protected static BlockCounter Counter { get { return GameObject.FindWithTag("Blocks").GetComponent<BlockCounter>(); } }
	protected static Destroy[] Blocks { get { return GameObject.FindWithTag("Blocks").GetComponentsInChildren<Destroy>(); } }
	protected static int Score { get { return int.Parse(Find<TextMesh>("Score").text); } }
	protected static string Note(string name) { return Find<TextMesh>(name + "1").text + " / " + Find<TextMesh>(name + "2").text; }

	// Holds the fruit still under the pointer, as a touch passing over it.
	protected static void Touch(GameObject fruit) {
		Move(fruit, 1, 0);
		Point(1, 0);
	}

	// A fruit from the level's list, dropped and caught by a touch as a broken block's fruit is; gives
	// its name.
	protected static string CatchFruit() {
		GameObject fruit = (GameObject)UnityEngine.Object.Instantiate(GameObject.Find("G").GetComponent<FruitList>().GiveFruit(), new Vector3(1, 0, -3.510119f), Quaternion.identity);
		Counter.AddCatchable();
		Engine.Frame();
		string name = fruit.GetComponent<Catchable>().fruitName;
		Touch(fruit);
		return name;
	}

	// Sends the ball at the object from just below it.
	protected static void Shoot(GameObject ball, Component target, float speed = 6) {
		ball.transform.position = target.transform.position - new Vector3(0, 0.4f, 0);
		ball.rigidbody.velocity = new Vector3(0, speed, 0);
		Wait(0.1f);
	}

	// A script's exception or a message nobody takes shows as an "error" line, and fails the test.
	public void Dispose() {
		Engine.output = Console.Out;
		Directory.Delete(data, true);
		Assert.DoesNotContain("error ", Log);
	}
}
