/*
 * Saves through ES2 and loads after a Restart on the same data folder, where Restart also clears
 * the type table. The first test loads the Logo before saving and again after the restart; the
 * second saves without loading it and expects an exception.
 */
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using Xunit;

public class SavingTests : GameTest {

	[Fact]
	public void J22_ValuesListsDictionariesAndSpritesSurviveARestart() {
		Load("Logo");
		ES2.Save<int>(1200, "score");
		ES2.Save(new List<string> { "G20", "Y18" }, "names");
		ES2.Save(new Dictionary<string, int> { { "G20", 1 }, { "P16", 0 } }, "levels");
		Texture2D texture = new Texture2D(4, 2) { name = "fruit sheet" };
		// Eight pixels with red rising by eighths, so a wrong pixel order fails the comparison.
		texture.SetPixels(Enumerable.Range(0, 8).Select(i => new Color(i / 8f, 0, 1)).ToArray());
		Sprite sprite = Sprite.Create(texture, new Rect(0, 0, 4, 2), new Vector2(0.25f, 0.5f), 100);
		sprite.name = "kiwi";
		ES2.Save(sprite, "sprite");

		Restart();
		Load("Logo");
		Assert.Equal(1200, ES2.Load<int>("score"));
		Assert.Equal(new[] { "G20", "Y18" }, ES2.LoadList<string>("names"));
		Assert.Equal(new Dictionary<string, int> { { "G20", 1 }, { "P16", 0 } }, ES2.LoadDictionary<string, int>("levels"));
		Sprite loaded = ES2.Load<Sprite>("sprite");
		Assert.Equal("kiwi", loaded.name);
		Assert.Equal((4, 2), (loaded.texture.width, loaded.texture.height));
		Assert.Equal(texture.GetPixels(), loaded.texture.GetPixels());
		Assert.Equal(new Rect(0, 0, 4, 2), loaded.rect);
		Assert.Equal(sprite.bounds.center.x, loaded.bounds.center.x, 5);
		// 100 pixels per unit: the 4-pixel-wide rect spans 0.04 units.
		Assert.Equal(100, loaded.textureRect.width / loaded.bounds.size.x, 3);
	}

	[Fact]
	public void SavingBeforeTheTypeTableIsBuiltFailsClearly() {
		var error = Assert.Throws<System.InvalidOperationException>(() => ES2.Save<int>(1, "score"));
		Assert.Contains("ES2Init", error.Message);
		// The failed save leaves no "score" key.
		Assert.False(ES2.Exists("score"));
	}
}
