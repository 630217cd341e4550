/*
 * Keeps one persistent high-score list, saved under the "highScoreTable" key as strings of the
 * form "name score" and parsed into Score objects. Awake and every level load reread the saved
 * list, so the in-memory table follows what is stored. AddNewHighScore appends, sorts by score
 * descending and saves only the top ten. GetHighestScore reads the saved strings, not the parsed
 * list.
 */
using System.Collections.Generic;
using UnityEngine;
using System;

public class HighScoreList : MonoBehaviour {
	public static HighScoreList hSList;
	internal List<Score> highScoreTableInternal;
	public List<string> highScoreTableForSaving;

	void Awake () {
		//Singleton
		if(hSList == null){
			DontDestroyOnLoad(gameObject);
			hSList = this;
		} else if (hSList != this) {
			Destroy(gameObject);
		}

		//Luo highscoren
		if(ES2.Exists("highScoreTable")){
			highScoreTableForSaving = ES2.LoadList<string>("highScoreTable");
			LoadHighScoreTableInternal();
		} else {
			highScoreTableForSaving = new List<string>();
			highScoreTableInternal = new List<Score>();
		}
	}

	void Start(){
		OnLevelWasLoaded();
	}

	void LoadHighScoreTableInternal () {
		highScoreTableInternal = new List<Score>();

		foreach (string s in highScoreTableForSaving) {
			// Index 0 is the name and index 1 the score, e.g. "p1 120" becomes Score("p1", 120).
			string[] scoreLine = s.Split(' ');
			highScoreTableInternal.Add (new Score(scoreLine[0], int.Parse(scoreLine[1])));
		}
	}

	void OnLevelWasLoaded(){
		if(renderer != null){
			// The renderer shows only in scenes with build index 2 through 6.
			if(!(Application.loadedLevel >= 2 && Application.loadedLevel <= 6)){
				renderer.enabled = false;
			} else {
				renderer.enabled = true;
			}
		}

		if(ES2.Exists("highScoreTable")){
			highScoreTableForSaving = ES2.LoadList<string>("highScoreTable");
			LoadHighScoreTableInternal();
		} else {
			highScoreTableForSaving = new List<string>();
			highScoreTableInternal = new List<Score>();
		}
	}

	public void AddNewHighScore (string playerName, int score) {
		highScoreTableInternal.Add (new Score(playerName, score));

		//Sorting algorithm
		highScoreTableInternal.Sort((s1, s2) => s2.score.CompareTo(s1.score));

		highScoreTableForSaving = new List<string>();

		// Caps the saved list at ten: with 12 scores only indices 0 to 9 are written, while the
		// in-memory list keeps all 12 until the next reload.
		int size = (highScoreTableInternal.Count > 10) ? 10 : highScoreTableInternal.Count;
		for (int i = 0; i < size; i++) {
			highScoreTableForSaving.Add (highScoreTableInternal[i].playerName + " " + highScoreTableInternal[i].score);
		}

		ES2.Save(highScoreTableForSaving, "highScoreTable");
	}

	public int GetHighestScore () {
		string[] yksiloinnintulos;
		int tulos = 0;

		// The result starts at 0, so an empty or null list returns 0 and negative scores never
		// win.
		if (highScoreTableForSaving != null) {
			foreach (string s in highScoreTableForSaving) {
				yksiloinnintulos = s.Split(' ');

				if(tulos < int.Parse(yksiloinnintulos[1])){
					tulos = int.Parse(yksiloinnintulos[1]);
				}
			}
		}
		return tulos;
	}
}
