/*
 * Follows the engine's sound lines while fruit is caught and clips change. FruitSounds collects
 * the number in each logged "fruit" sound in the order played.
 */
using System.Linq;
using System.Text.RegularExpressions;
using UnityEngine;
using Xunit;

public class SoundTests : GameTest {

	string[] FruitSounds() { return Regex.Matches(Log, "sound (fruit\\d)").Select(m => m.Groups[1].Value).ToArray(); }

	[Fact]
	public void J10_CaughtFruitPlaysTheSoundForItsComboInOrder() {
		Play("GameScene");
		Move(Release(), 0, -3);
		for(int i = 0; i < 3; i++) CatchFruit();
		Wait(1.5f);
		// The first three catches are combos 1 to 3 and play fruit2, fruit3 and fruit4.
		Assert.Equal(new[] { "fruit2", "fruit3", "fruit4" }, FruitSounds());
		for(int i = 4; i <= 25; i++) {
			CatchFruit();
			Wait(0.5f);
		}
		// The clip is fruit(combo % 5 + 1): combo 4 plays fruit5 and combo 5 wraps to fruit1.
		Assert.Equal(Enumerable.Range(1, 25).Select(combo => "fruit" + (combo % 5 + 1)), FruitSounds());
	}

	[Fact]
	public void J17_AfterAGameOverTheOpeningPlaysThenTheMusicLoops() {
		Load("Logo");
		PlayerPrefs.SetInt("firstRun", 1);
		PlayerPrefs.SetInt("justGameOver", 1);
		Load("GameScene");
		Engine.Frame();
		AudioSource music = GameObject.Find("Music").GetComponent<AudioSource>();
		Assert.Equal(("opening", false), (music.clip.name, music.loop));
		Wait(1.8f);
		// After a game over the opening plays once unlooped, and by 1.8 s the music plays looping.
		Assert.Equal(("music", true), (music.clip.name, music.isPlaying && music.loop));
	}

	[Fact]
	public void J17_CongratulationsPlayOnceThenTheEarlierClipComesBack() {
		Play("GameScene");
		Move(Release(), 0, -3);
		CatchFruit();
		AudioSource sounds = GameObject.Find("Sounds").GetComponent<AudioSource>();
		AudioClip earlier = sounds.clip;
		CongratulationSounds congratulations = GameObject.Find("Sounds").GetComponent<CongratulationSounds>();
		congratulations.Congratulate();
		congratulations.Congratulate();
		// A second Congratulate during the first logs nothing more, and after 1.6 s the earlier
		// clip is back.
		Assert.Single(Regex.Matches(Log, "sound congratulations"));
		Wait(1.6f);
		Assert.Same(earlier, sounds.clip);
	}
}
