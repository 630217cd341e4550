/*
 * Tracks a level and a bit count for each fruit in the FruitList. Start loads them from the prefs
 * keys fruit+"Bits" (default 0) and fruit+"Level" (default 1); this class only reads those prefs.
 * When AddBits reaches the threshold for the current level, the level rises and the bits reset to
 * 0.
 */
using UnityEngine;
using System.Collections.Generic;

public class FruitLevelCounter : MonoBehaviour {
	
	int[] fruitLevelUp; //Fruits needed to level up
	Dictionary<string, int> fruitLevelBits, fruitLevel;
	public GameObject fruitList;
	
	// Use this for initialization
	void Awake () {
		fruitLevelUp = new int[] {3, 5, 6, 7, 10, 12, 15, 17, 20};
	}
	void Start(){
		InitializeLists();
	}
	
	/// <summary>
	/// The fruit must be a FruitList name, or the dictionary throws. It must also not be called
	/// before Start, when the dictionaries are still null.
	/// </summary>
	public void AddBits(string fruit){
		fruitLevelBits[fruit]++;
		if(fruitLevelBits[fruit] == getFruitLevelUp(fruit))
		{
			fruitLevel[fruit]++;
			fruitLevelBits[fruit] = 0;
		}
	}
	
	public int GetLevel(string fruit){
		return fruitLevel[fruit];
	}
	
	public int GetBits(string fruit){
		return fruitLevelBits[fruit];
	}
	
	public int getFruitLevelUp(string fruit){
		// Level n needs fruitLevelUp[n−1], so level 1 needs 3 and level 9 needs 20. Above level 9
		// every level needs ceil(20·1.1) = 22.
		return Mathf.CeilToInt(fruitLevel[fruit] > fruitLevelUp.Length ? fruitLevelUp[fruitLevelUp.Length-1] * 1.1f : 
						fruitLevelUp[fruitLevel[fruit]-1]);
	}
	
	void InitializeLists()
	{
		fruitLevelBits = new Dictionary<string, int>();
		fruitLevel = new Dictionary<string, int>();
		
		foreach(string fruit in fruitList.GetComponent<FruitList>().GetFruitsString())
		{
			fruitLevelBits.Add(fruit, PlayerPrefs.GetInt(fruit + "Bits", 0));
			fruitLevel.Add(fruit, PlayerPrefs.GetInt(fruit + "Level", 1));
		}
	}
}
