/*
 * Chooses the world for each level start and applies its setup. Awake counts the level in
 * "levelsSeen"; once "worldCursor" reaches 5 it advances the saved world, and a third of the time
 * first fires random one-off effects from the Randomit list. StartWorld then runs the world action
 * whose name matches GetWorldName for the index. The text coroutines wait 0.01 seconds, which lets
 * Start assign the texts field before they use it.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;


public class RandomWacky : MonoBehaviour {
	
	public bool debugApplyRandom;
	public int numberOfRandomElements;
	public GameObject BlockPrefab; 
	public GameObject BackWall;
	public GameObject Blocks;
	GameObject BackCube;

	List<System.Action> Randomit;

	List<World> Worlds;
	int WorldCurrent;

	TextOutput texts;
	public GameObject SetTextsHere;

	Animator blocksAnimator;

	private bool randomOn;

	void Awake () {
		randomOn = false;
		BackCube = GameObject.FindWithTag("BackCube");
		blocksAnimator = Blocks.GetComponent<Animator>();

		WorldCurrent = PlayerPrefs.GetInt("world", 0);

		InitializeWackyRandomLevels();
		InitializeWorlds();

		// Counts every level start; NextWorld resets this to 1.
		PlayerPrefs.SetInt("levelsSeen", PlayerPrefs.GetInt("levelsSeen", 0) + 1);
		int worldCursor = PlayerPrefs.GetInt("worldCursor", 1);
		// debugApplyRandom forces this branch whatever the cursor holds.
		if(worldCursor >= 5 || debugApplyRandom){ // change here if you want to see more elements
			if(Probability.DoOrNot(0.333f)){
				AddRandomElement();
				NextWorld();
			} else {
				NextWorld();
			}
		}
		StartWorld(WorldCurrent);
	
	}

	void Start () {
		texts = SetTextsHere.GetComponent<TextOutput>();
	}
	
	void InitializeWackyRandomLevels(){
		Randomit = new List<System.Action>();

		// Changes the prefab asset itself, not an instance; OnApplicationQuit resets it, with
		// gravity off, through resetDefaultSettings.
		Randomit.Add(() => {BlockPrefab.rigidbody.isKinematic = false;
		});	
		Randomit.Add(() => {
			Camera.main.transform.Rotate(0f,0f,180f);
			Camera.main.transform.position = new Vector3(-0.02812624f, Camera.main.transform.position.y, Camera.main.transform.position.z);
			StartCoroutine(SetText("Whoopsy!", string.Empty, 5));
		});
	}

	void InitializeWorlds(){
		Worlds = new List<World>();
		Worlds.Add(new World("Blue", () => { 
			Blocks.GetComponent<CreateLevel>().SetBlue();
            StartCoroutine(IsometricView());
		}));
		Worlds.Add(new World("Giant", () => { 
			StartCoroutine(Bigger()); 
		}));
		Worlds.Add(new World("Sailing", () => {
			blocksAnimator.SetBool("aboard", true);
			StartCoroutine(SetText("We", "set sail", 0));
		}));

	}
	
	void NextWorld(){
		PlayerPrefs.SetInt("worldCursor", 1);
		PlayerPrefs.SetInt("levelsSeen", 1);
		// Wraps over Worlds.Count + 1 values: with three worlds the saved index cycles 0, 1, 2, 3,
		// 0, and index 3 has no name in GetWorldName, so that start runs no world action.
		WorldCurrent = (PlayerPrefs.GetInt("world", 0)+1) % (Worlds.Count + 1) ;
		PlayerPrefs.SetInt("world", WorldCurrent);
		PlayerPrefs.SetInt("levelsInARow", 0);
	}
	
	
	public string GetCurrentWorldName () {
		return GetWorldName(PlayerPrefs.GetInt("world"));
	}
	
	public string GetWorldName (int worldNumber) {
		switch (worldNumber) {
		// The index-to-name mapping is separate from the order of Worlds: index 0 is Giant
		// although Blue was added first.
		case 0: return "Giant";
		case 1: return "Blue";
		case 2: return "Sailing";
		default: return string.Empty;
		}
		
	}

	void StartWorld(int world){
		// After random elements fire, index 0, Giant, replaces the saved world.
		if(randomOn)
			world = 0;

		string worldName = GetWorldName(world);
		foreach(var w in Worlds){
			if(w.worldName == worldName)
				w.worldAction();
		}
	}

	
	IEnumerator SetText (string text1, string text2, int priority){
		yield return new WaitForSeconds(0.01f);
		texts.SetText(text1, text2, priority);
	}
	
	// Add x ramdom level starters
	void AddRandomElement(){
		randomOn = true;
		PlayerPrefs.DeleteKey("worldCursor");
		// Runs the smaller of numberOfRandomElements and Randomit.Count distinct actions, removing
		// each after use, e.g. asking for 5 with two entries runs both once.
		for(int i = numberOfRandomElements > Randomit.Count ? Randomit.Count : numberOfRandomElements; i > 0; i--){
			int k = Random.Range(0, Randomit.Count);
			Randomit[k]();
			Randomit.Remove(Randomit[k]);
		}
	}
	
	IEnumerator Smaller () {
		yield return new WaitForSeconds(0.01f);
		texts.SetText("Fruits", "Incoming", 4);
		blocksAnimator.SetBool("small", true);
	}
	
	IEnumerator Bigger () {
		yield return new WaitForSeconds(0.01f);
		texts.SetText("touch 'n", "release", 0);
		blocksAnimator.SetBool("big", true);
	}

	IEnumerator IsometricView () {
		yield return new WaitForSeconds(0.01f);
		texts.SetText("Isometric", "Zone!", 4);
		blocksAnimator.SetBool("isometric", true);
	}

    public void resetDefaultSettings()
    {
        BlockPrefab.rigidbody.isKinematic = true;
        BlockPrefab.rigidbody.useGravity = false;
    }

    void OnApplicationQuit()
    {
        // Fixed force direction for blocks after quitting the game!
        resetDefaultSettings();
    }
}
