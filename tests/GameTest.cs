/*
 * What every test starts from: a fresh engine and data folder, the player's scenes, the engine's
 * printed lines, and input given as the player gives it (world points through the main camera).
 */
using System;
using System.IO;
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

	// A script's exception or a message nobody takes shows as an "error" line, and fails the test.
	public void Dispose() {
		Engine.output = Console.Out;
		Directory.Delete(data, true);
		Assert.DoesNotContain("error ", Log);
	}
}
