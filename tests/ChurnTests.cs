/*
 * Loads the ObjectChurn scene and follows UniqueObjectManager's lists over about 13 seconds of
 * simulated time.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class ChurnTests : GameTest {

	[Fact]
	public void J23_AfterThreeSecondsObjectsAreMadeParentedAndRescaled() {
		Load("ObjectChurn");
		Wait(2.9f);
		Assert.Empty(UniqueObjectManager.CreatedObjects);
		Wait(0.2f);
		Assert.Single(UniqueObjectManager.CreatedObjects);
		Assert.Contains(UniqueObjectManager.SceneObjects, o => o.transform.localScale.x != 1);
		Wait(9);
		Assert.Equal(10, UniqueObjectManager.CreatedObjects.Count);
		Assert.All(UniqueObjectManager.CreatedObjects, o => Assert.EndsWith("(Clone)", o.name));
		Assert.NotNull(UniqueObjectManager.CreatedObjects[0].transform.parent);
		Wait(1);
		// Destroyed objects compare equal to null, so nine of the ten listed objects remain at
		// 13.1 s.
		Assert.Equal(9, UniqueObjectManager.CreatedObjects.Count(o => o != null));
	}
}
