/*
 * Stands for the engine's scene files: each builder creates the objects a scene's scripts look up,
 * with the fields an inspector would set. Art, clips and animations are blank placeholders with a
 * name and a length. The tests build their scenes here too.
 */
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;

public static partial class Scenes {

	// The depth of the play field: blocks stand at this z (CreateLevel) and everything that collides with them does too.
	const float Z = -3.510119f;

	/// <summary>
	/// Seven names. Results builds rows for only the first six.
	/// </summary>
	static readonly string[] FruitNames = { "banana", "eggplant", "kiwi", "orange", "pineapple", "watermelon", "apple" };

	/// <summary>
	/// Registration follows the build indexes: Logo 0, which Main loads first, Menu 1, and the game
	/// scenes 2 to 6 as Game numbers them.
	/// </summary>
	public static void Register() {
		Engine.AddScene("Logo", Logo);
		Engine.AddScene("Menu", Menu);
		Engine.AddScene("Tutorial", () => Game(2));
		Engine.AddScene("GameScene", () => Game(3));
		Engine.AddScene("Flappy", () => Game(4));
		Engine.AddScene("Golf", () => Game(5));
		Engine.AddScene("Enemies", () => Game(6));
		Engine.AddScene("HelpPage", HelpPage);
		Engine.AddScene("HighScores", HighScores);
		Engine.AddScene("ResetDialogue", ResetDialogue);
		Engine.AddScene("LevelCounter", LevelCounter);
		Engine.AddScene("Results", Results);
		Engine.AddScene("ObjectChurn", ObjectChurn);
	}

	/// <summary>
	/// The position is set before the parent, with depth Z for every object. Tags default to
	/// "Untagged".
	/// </summary>
	static GameObject Make(string name, float x = 0, float y = 0, Transform parent = null, string tag = "Untagged") {
		GameObject go = new GameObject(name);
		go.tag = tag;
		go.transform.position = new Vector3(x, y, Z);
		go.transform.parent = parent;
		return go;
	}

	static GameObject Sized(GameObject go, float width, float height, float depth = 1) {
		go.transform.localScale = new Vector3(width, height, depth);
		return go;
	}

	/// <summary>
	/// Solids are 5 deep, and each gets a box collider and a material named after the object.
	/// </summary>
	static GameObject Solid(string name, float x, float y, float width, float height, string tag = "Untagged") {
		GameObject go = Sized(Make(name, x, y, null, tag), width, height, 5);
		go.AddComponent<BoxCollider>();
		go.AddComponent<MeshRenderer>().material = new Material(name);
		return go;
	}

	static TextMesh Text(string name, string text, float x, float y, Transform parent = null, string tag = "Untagged") {
		GameObject go = Make(name, x, y, parent, tag);
		go.AddComponent<MeshRenderer>();
		TextMesh mesh = go.AddComponent<TextMesh>();
		mesh.text = text;
		return mesh;
	}

	static GameObject Button(string name, string label, float y) {
		GameObject go = Text(name, label, 0, y).gameObject;
		// The 4 by 0.8 collider gives the text label an area that can be tapped.
		go.AddComponent<BoxCollider>().size = new Vector3(4, 0.8f, 1);
		return go;
	}

	static GameObject Prefab(GameObject go) { return Engine.MakePrefab(go); }

	static AudioClip Clip(string name, float length = 0.5f) { return new AudioClip(name, length); }

	/// <summary>
	/// The clip may be null, which leaves the AudioSource empty.
	/// </summary>
	static AudioSource Audio(GameObject go, AudioClip clip = null) {
		AudioSource source = go.AddComponent<AudioSource>();
		source.clip = clip;
		return source;
	}

	static Animation Animated(GameObject go, string clip, float length) {
		Animation animation = go.AddComponent<Animation>();
		animation.AddClip(clip, length);
		return animation;
	}

	static GameObject MainCamera() {
		GameObject go = Make("Main Camera", 0, 0, null, "MainCamera");
		// The camera is moved back to z -10, overriding Make's depth Z, and looks at the field.
		go.transform.position = new Vector3(0, 0, -10);
		go.AddComponent<Camera>();
		return go;
	}

	/// <summary>
	/// Each call makes a fresh set of fruit prefabs, so Game and Results do not share them.
	/// </summary>
	static List<GameObject> Fruits() { return FruitNames.Select(n => Prefab(Catchable(n, "DecreaseFruitInTheAir"))).ToList(); }

	static GameObject Catchable(string name, string call) {
		GameObject go = Sized(Make(name), 0.3f, 0.3f, 0.3f);
		go.AddComponent<Rigidbody>();
		go.AddComponent<SphereCollider>();
		go.AddComponent<MeshRenderer>();
		// decreaseCall is "DecreaseFruitInTheAir" for fruit and "DiamondAcquired" for the diamond.
		go.AddComponent<Catchable>().decreaseCall = call;
		return go;
	}

	// What lives across scenes: the save system's manager, the level map, the high score list, the
	// coroutine caller and the canvas.
	static void Logo() {
		MainCamera();
		Make("ES2").AddComponent<ES2Init>();
		GameObject levels = Make("LevelsToComplete", 0, 0, null, "LevelsToComplete");
		levels.AddComponent<LevelsToComplete>();
		Symmetry map = levels.AddComponent<Symmetry>();
		map.height = 5;
		map.width = 8;
		map.marginal = -0.4f;
		map.itemSlotEmpty.Add(Prefab(Text("LevelSlot", "", 0, 0).gameObject));
		// The filled slots follow the same colour order as the G, Y, P, B level themes.
		foreach(string colour in new[] { "Green", "Yellow", "Purple", "Blue" }) {
			GameObject diamond = Make(colour + "Diamond");
			diamond.AddComponent<MeshRenderer>();
			map.itemSlotFilled.Add(Prefab(diamond));
		}
		Text("HighScoreList", "", 1.5f, 4.6f).gameObject.AddComponent<HighScoreList>();
		Make("CoroutineCaller").AddComponent<CoroutineCaller>();
		GameObject canvas = Make("Canvas", 0, 0, null, "FruitCanvas");
		canvas.AddComponent<CanvasScript>();
		Make("Holder", 0, 0, Make("FruitPanel", 0, 0, canvas.transform).transform);
		Make("Menu", 0, 0, canvas.transform);
		Make("GhostLevel", 0, 0, canvas.transform).AddComponent<Image>();
		Make("LevelText", 0, 0, canvas.transform).AddComponent<Image>();
		Make("Logo").AddComponent<LogoShow>();
	}

	static void Menu() {
		MainCamera();
		GameObject play = Button("Play", "Play", 2);
		play.AddComponent<PlayButtonTouch>();
		Audio(play, Clip("click"));
		Button("Help", "How to play", 1).AddComponent<SceneButton>().loadScene = "HelpPage";
		string[][] always = { new[] { "HighScoresButton", "High scores", "HighScores" }, new[] { "Levels", "Levels", "LevelCounter" }, new[] { "ResultsButton", "Fruit", "Results" } };
		// With -i as y, these three buttons sit at 0, -1 and -2, below Help at 1.
		for(int i = 0; i < always.Length; i++) {
			SceneButton button = Button(always[i][0], always[i][1], -i).AddComponent<SceneButton>();
			button.loadScene = always[i][2];
			button.alwaysNavigateTo = true;
		}
		Button("Link", "More games", -3).AddComponent<ClickAndNavigateToUrl>().url = "https://example.com/more-games";
	}

	static void HelpPage() {
		MainCamera();
		// Scene 1 is Menu in the registration order above.
		Text("Help", "Tap the blocks, catch the fruit", 0, 0).gameObject.AddComponent<WaitForTouch>().switchScene = 1;
	}

	static void HighScores() {
		MainCamera();
		GameObject list = Make("HighScoreScene", 0, 3);
		Make("Top", -1, 3.5f, list.transform);
		list.AddComponent<HighScoreScene>().scorePrefab = Prefab(Text("Score", "", 0, 0).gameObject);
		Button("Reset", "Reset", -4).AddComponent<ResetButton>();
	}

	static void ResetDialogue() {
		MainCamera();
		Text("Question", "Reset high scores?", 0, 2).gameObject.AddComponent<ResetDialogue>();
		Button("Yes", "Yes", 0);
		Button("No", "No", -1);
	}

	static void LevelCounter() {
		MainCamera();
		GameObject diamonds = Make("Diamonds", 0, 4);
		Text("Acquired", "", -1, 4, diamonds.transform);
		Text("Total", "", 1, 4, diamonds.transform);
		diamonds.AddComponent<DiamondsTextScript>();
		Make("Back").AddComponent<EscapeNavigation>().loadLevel = "Menu";
	}

	static void Results() {
		MainCamera();
		GameObject fruitList = Make("FruitList", 0, 0, null, "FruitList");
		fruitList.AddComponent<FruitList>().fruits = Fruits();
		Make("FruitLevelCounter", 0, 0, null, "FruitLevelCounter").AddComponent<FruitLevelCounter>().fruitList = fruitList;
		GameObject results = Make("Results");
		// y = 3 - i places the rows from 3 down to -2. Apple, the seventh name, gets no row.
		for(int i = 0; i < 6; i++) {
			Transform row = Make(FruitNames[i], 0, 3 - i, results.transform).transform;
			TextMesh label = Text("Name", FruitNames[i], -2, 3 - i, row);
			Text("Bits", "", 0, 3 - i, row);
			Text("Level", "", 2, 3 - i, row);
			GameObject bar = Make("Bar", 0, 3 - i, row);
			bar.AddComponent<MeshRenderer>().material = new Material("Bar");
			Animated(bar, "ProgressBar", 1);
			// Each bar's teksti is its own row's Name label.
			bar.AddComponent<ProgressBar>().teksti = label;
		}
		results.AddComponent<Results>();
		Make("Back").AddComponent<HelpPageScript>();
	}

	static void ObjectChurn() {
		MainCamera();
		UniqueObjectManager manager = Make("UniqueObjectManager").AddComponent<UniqueObjectManager>();
		// These arrays are what UniqueObjectManager copies into its static fields in Awake.
		manager.prefabs = new[] { Prefab(Make("Cube")), Prefab(Make("Sphere")) };
		manager.sceneObjects = new[] { Make("Pillar", -1, 0), Make("Rock", 1, 0) };
		Make("UniqueGameLogic").AddComponent<UniqueGameLogic>();
	}
}
