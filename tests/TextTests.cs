/*
 * Checks which note a scene shows and how the message animation runs. PlayWith clears diamond
 * notes, sets the streak and game-over prefs, then plays the scene.
 */
using UnityEngine;
using Xunit;

public class TextTests : GameTest {

	void PlayWith(string scene, int levelsInARow, int justGameOver) {
		Load("Logo");
		NoDiamondLevels();
		PlayerPrefs.SetInt("levelsInARow", levelsInARow);
		PlayerPrefs.SetInt("justGameOver", justGameOver);
		Play(scene);
	}

	[Fact]
	public void J16_SceneNotesGoByPriority() {
		PlayWith("GameScene", 3, 0);
		Assert.Equal("3 levels / in a row", Note("Line"));
		// A game over beats the streak note, and the Tutorial's own note beats both.
		PlayWith("GameScene", 3, 1);
		Assert.Equal("Game's / not over", Note("Line"));
		PlayWith("Tutorial", 3, 1);
		Assert.Equal("Follow / the finger", Note("Line"));
	}

	[Fact]
	public void J16_AMessageAnimatesOutAfterTwoAndAHalfSecondsAndTheNextButtonShows() {
		Play("GameScene");
		Find<TextsScript>("Texts").ShowMessage("Row", "destroy!");
		AnimationState animation = Find<Animation>("Texts")["StartTextAnimation"];
		Assert.Equal("Row / destroy!", Note("Message"));
		Wait(2.5f);
		// At 2.5 s the message still runs forward; by 2.6 s it runs back, and by 3.1 s it is at
		// time 0.
		Assert.Equal(1, animation.speed);
		Wait(0.1f);
		Assert.Equal(-1, animation.speed);
		Assert.InRange(animation.time, 0.01f, 0.49f);
		Wait(0.5f);
		Assert.Equal(0, animation.time);
		GameObject next = Find<ShowNextButton>("ShowNext").nextButton;
		GameObject.Find("ShowNext").SendMessage("showNextButton");
		Assert.True(next.activeSelf);
		GameObject.Find("ShowNext").SendMessage("disactivateNextButton");
		Assert.False(next.activeSelf);
	}
}
