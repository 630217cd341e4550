/*
 * Fills the results screen: for each of six fruits it reads the saved level and bit count and
 * writes them into the child Transform named after that fruit, putting "bits of needed" in its
 * second child's text and the level in its third. Delay waits 0.35 seconds and loads a random
 * scene with build index 2 to 5, since the integer upper bound is exclusive.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class Results : MonoBehaviour {

	private GameObject results;
	private Dictionary<string, int> fruitResults;
	private GameObject fruitList;
	private FruitLevelCounter fruitLevelCount;
	 
	void Start () {
		fruitList = GameObject.FindGameObjectWithTag ("FruitList");
		fruitLevelCount = GameObject.FindGameObjectWithTag ("FruitLevelCounter").GetComponent<FruitLevelCounter>();
		alustaFruitResults ();
	}
	
	void alustaFruitResults () {
		fruitResults = new Dictionary<string, int> ();
		// GetInt returns 0 for a missing key, so an unplayed fruit shows level 0 and 0 bits.
		fruitResults.Add ("banana", PlayerPrefs.GetInt ("bananaLevel"));
		fruitResults.Add ("eggplant", PlayerPrefs.GetInt ("eggplantLevel"));
		fruitResults.Add ("kiwi", PlayerPrefs.GetInt ("kiwiLevel"));
		fruitResults.Add ("orange", PlayerPrefs.GetInt ("orangeLevel"));
		fruitResults.Add ("pineapple", PlayerPrefs.GetInt ("pineappleLevel"));
		fruitResults.Add ("watermelon", PlayerPrefs.GetInt ("watermelonLevel"));

		foreach (KeyValuePair<string, int> entry in fruitResults) {
			foreach(Transform fruit in transform) {
				if (entry.Key == fruit.name) {
					fruit.GetChild(1).GetComponent<TextMesh>().text = "" + PlayerPrefs.GetInt(entry.Key + "Bits")  + " of " + fruitLevelCount.getFruitLevelUp(entry.Key);
					fruit.GetChild(2).GetComponent<TextMesh>().text = "" + entry.Value;
				}
			}
		}
	}
	
	IEnumerator Delay () {
		
		yield return new WaitForSeconds(0.35f);
		
		int next = Random.Range(2,6);
		Debug.Log(next);
		Application.LoadLevel(next);


	}
}
