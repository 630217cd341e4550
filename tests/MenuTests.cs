/*
 * Drives Logo, Menu and the scenes they open, with taps at world points and the escape key, and
 * checks which scene loads and which PlayerPrefs survive a restart. Menu goes through the Logo
 * first and sets firstRun and randomScene before loading Menu, so the menu reads them as it
 * starts.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class MenuTests : GameTest {

	static void Menu(int firstRun = 0, int randomScene = -1) {
		Load("Logo");
		PlayerPrefs.SetInt("firstRun", firstRun);
		// A negative randomScene leaves the key as it was.
		if(randomScene >= 0) PlayerPrefs.SetInt("randomScene", randomScene);
		Load("Menu");
	}

	[Fact]
	public void J1_LogoLoadsTheMenuAfterTwoSeconds() {
		Load(0);
		// Still the Logo at 1.9 s; after 2.1 s in all the Menu has loaded.
		Wait(1.9f);
		Assert.Equal("Logo", Application.loadedLevelName);
		Wait(0.2f);
		Assert.Equal("Menu", Application.loadedLevelName);
	}

	[Fact]
	public void J2_PlayOpensHelpOnTheFirstRunThenTheSavedRandomScene() {
		Menu();
		// firstRun 0 makes Play open HelpPage instead of a game scene.
		Tap(0, 2);
		Assert.Equal("HelpPage", Application.loadedLevelName);
		Menu(1, 5);
		Tap(0, 2);
		Assert.Equal(5, Application.loadedLevel);
		Assert.Contains("sound click", Log);
		Menu(1);
		// Without a saved randomScene, Play loads scene index 2.
		PlayerPrefs.DeleteKey("randomScene");
		Tap(0, 2);
		Assert.Equal(2, Application.loadedLevel);
	}

	[Fact]
	public void J2_EscapeOnTheMenuSavesThePrefsAndQuits() {
		Menu(1);
		PlayerPrefs.SetInt("levelsInARow", 4);
		Engine.Key("escape");
		Assert.False(Engine.running);
		// Restart reuses the data folder, so reading 4 shows escape saved the prefs before
		// quitting.
		Restart();
		Assert.Equal(4, PlayerPrefs.GetInt("levelsInARow"));
	}

	[Fact]
	public void J3_SceneButtonsAndTheLinkButton() {
		Menu();
		Tap(0, 1);
		Assert.Equal("HelpPage", Application.loadedLevelName);
		Menu(1, 4);
		Tap(0, 1);
		Assert.Equal("Flappy", Application.loadedLevelName);
		Menu(1, 4);
		Tap(0, 0);
		Assert.Equal("HighScores", Application.loadedLevelName);
		Menu(1);
		Tap(0, -3);
		Assert.Contains("open URL https://example.com/more-games", Log);
		// A SceneButton with no settings: tapping it leaves the Menu loaded.
		GameObject empty = new GameObject("Empty");
		empty.AddComponent<BoxCollider>();
		empty.AddComponent<SceneButton>();
		empty.transform.position = new Vector3(0, 4, 0);
		Tap(0, 4);
		Assert.Equal("Menu", Application.loadedLevelName);
	}

	[Fact]
	public void J4_EscapeGoesBackAndHelpStartsTheGame() {
		foreach(string scene in new[] { "LevelCounter", "Results", "GameScene" }) {
			Menu(1);
			Load(scene);
			Engine.Key("escape");
			Assert.Equal("Menu", Application.loadedLevelName);
		}
		Load("HelpPage");
		Tap(0, 0);
		Assert.Equal(("GameScene", 1), (Application.loadedLevelName, PlayerPrefs.GetInt("Switch")));
		Load("HelpPage");
		// Switch is put back to 0 so the check after escape sees escape set it again.
		PlayerPrefs.SetInt("Switch", 0);
		Engine.Key("escape");
		Assert.Equal(("GameScene", 1), (Application.loadedLevelName, PlayerPrefs.GetInt("Switch")));
	}

	[Fact]
	public void J4_QuittingFromAGameSceneResetsTheStreak() {
		Menu(1);
		Load("GameScene");
		PlayerPrefs.SetInt("levelsInARow", 3);
		PlayerPrefs.SetInt("justGameOver", 1);
		PlayerPrefs.SetInt("levelsSeen", 2);
		Quit();
		Restart();
		// Quitting from a game scene leaves all three prefs at 0 after the restart.
		Assert.Equal(new[] { 0, 0, 0 }, new[] { "levelsInARow", "justGameOver", "levelsSeen" }.Select(PlayerPrefs.GetInt));
	}
}
