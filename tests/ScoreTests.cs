/*
 * Checks the high score list: kept and sorted across a restart, shown in game scenes only, and
 * emptied only through the confirmed reset. AddScores enters each score under one player name
 * after the Logo has loaded.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class ScoreTests : GameTest {

	static string[] Rows() {
		return GameObject.Find("HighScoreScene").GetComponentsInChildren<TextMesh>().Select(t => t.text).ToArray();
	}

	static void AddScores(params int[] scores) {
		foreach(int score in scores) HighScoreList.hSList.AddNewHighScore("player", score);
	}

	[Fact]
	public void J5_TheBestTenScoresComeBackSortedAfterARestart() {
		Load("Logo");
		// Twelve scores go in but only the best ten come back, so 10 and 5 are dropped.
		AddScores(300, 900, 50, 1200, 10, 20, 30, 40, 60, 70, 80, 5);
		Quit();
		Restart();
		Load("Logo");
		Load("HighScores");
		Engine.Frame();
		Assert.Equal(new[] { "1. 1200", "2. 900", "3. 300", "4. 80", "5. 70", "6. 60", "7. 50", "8. 40", "9. 30", "10. 20" }, Rows());
	}

	[Fact]
	public void J5_TheBestScoreShowsInTheGameScenesOnly() {
		Load("Logo");
		AddScores(700, 1500);
		Load("Menu");
		Assert.False(Find<Renderer>("HighScoreList").enabled);
		Load("Golf");
		Wait(0.1f);
		// The best score shows only after the game scene has run 0.1 s, as "HI " followed by the
		// highest score.
		Assert.True(Find<Renderer>("HighScoreList").enabled);
		Assert.Equal("HI 1500", Find<TextMesh>("HighScoreList").text);
	}

	[Fact]
	public void J6_ResetEmptiesTheListOnlyWhenConfirmed() {
		Load("Logo");
		AddScores(400);
		Load("HighScores");
		Tap(0, -4);
		Assert.Equal("ResetDialogue", Application.loadedLevelName);
		// Tapping at (0, -1) or pressing escape returns with the list kept; tapping at (0, 0)
		// confirms.
		Tap(0, -1);
		Assert.Equal(new[] { "1. 400" }, Rows());
		Load("ResetDialogue");
		Engine.Key("escape");
		Assert.Equal(new[] { "1. 400" }, Rows());
		Load("ResetDialogue");
		Tap(0, 0);
		Assert.Equal("HighScores", Application.loadedLevelName);
		Assert.Empty(Rows());
		// The reset also removes the saved table's key.
		Assert.False(ES2.Exists("highScoreTable"));
	}
}
