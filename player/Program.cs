/*
 * Stands for the engine's part: the console player. It points the save folder at --data DIR,
 * registers the scenes, loads scene 0 and runs the commands read from standard input, one a line.
 */
using System;
using System.Globalization;
using System.IO;
using UnityEngine;

static class Program {

	static void Main(string[] args) {
		// Without "--data", or with it as the last argument, the save folder is ".fruitbreaker" in
		// the user's profile.
		int i = Array.IndexOf(args, "--data");
		Engine.Reset(i >= 0 && i + 1 < args.Length ? args[i + 1]
			: Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.UserProfile), ".fruitbreaker"));
		Scenes.Register();
		Application.LoadLevel(0);
		// One frame runs so that scene 0 is built before any command is read.
		Engine.Frame();
		string line;
		// The loop stops at the end of input or once the engine is no longer running.
		while(Engine.running && (line = Console.ReadLine()) != null) {
			// A null separator splits on any whitespace. Blank lines and lines starting with # are
			// skipped.
			string[] words = line.Split((char[])null, StringSplitOptions.RemoveEmptyEntries);
			if(words.Length > 0 && !words[0].StartsWith("#")) Run(words);
		}
		// Quit is always sent at the end. Run ignores it if the engine has already stopped.
		Run(new[] { "quit" });
	}

	/// <summary>
	/// The invariant culture makes "0.5" parse the same in every locale. Bad text throws.
	/// </summary>
	static float Number(string text) { return float.Parse(text, CultureInfo.InvariantCulture); }

	/// <summary>
	/// words[1] and words[2] are world x and y at z 0, turned into screen coordinates through the
	/// main camera.
	/// </summary>
	static Vector3 Screen(string[] words) { return Camera.main.WorldToScreenPoint(new Vector3(Number(words[1]), Number(words[2]), 0)); }

	/// <summary>
	/// Parsing tries int, then float, then bool, and falls back to the text itself. "3" gives an
	/// int, "3.5" a float, "true" a bool, and "Next" a string.
	/// </summary>
	static object Value(string text) {
		int i;
		float f;
		bool b;
		if(int.TryParse(text, out i)) return i;
		if(float.TryParse(text, NumberStyles.Float, CultureInfo.InvariantCulture, out f)) return f;
		return bool.TryParse(text, out b) ? (object)b : text;
	}

	static void Run(string[] words) {
		switch(words[0]) {
			case "wait": Engine.Wait(Number(words[1])); break;
			case "tap": Engine.Tap(Screen(words)); break;
			case "point": Engine.Point(Screen(words)); break;
			case "key": Engine.Key(words[1].ToLower()); break;
			case "send":
				// GameObject.Find finds only active objects, hence the message wording.
				GameObject target = GameObject.Find(words[1]);
				if(target == null) Console.WriteLine("no active object " + words[1]);
				else if(words.Length > 3) target.SendMessage(words[2], Value(words[3]));
				else target.SendMessage(words[2]);
				break;
			case "show":
				Console.WriteLine("in scene " + Application.loadedLevel + " " + Application.loadedLevelName);
				foreach(TextMesh t in UnityEngine.Object.FindObjectsOfType<TextMesh>()) {
					// A TextMesh is listed if it has no renderer or its renderer is enabled.
					if(t.renderer == null || t.renderer.enabled) Console.WriteLine("  " + t.name + ": " + t.text);
				}
				break;
			case "prefs":
				foreach(var pref in PlayerPrefs.Values) Console.WriteLine(pref.Key + " = " + pref.Value);
				break;
			case "load":
				int index;
				// Loads by build index when the word is a number, otherwise by scene name. A frame
				// then runs so the new scene is built.
				if(int.TryParse(words[1], out index)) Application.LoadLevel(index);
				else Application.LoadLevel(words[1]);
				Engine.Frame();
				break;
			case "quit":
				if(!Engine.running) break;
				Application.Quit();
				Engine.Frame();
				break;
			default: Console.WriteLine("unknown command " + words[0]); break;
		}
	}
}
