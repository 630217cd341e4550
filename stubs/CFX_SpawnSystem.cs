/*
 * Replacement for the effects pack's spawn pool (outside code that can't be had), written from its
 * callers (Destroy, Fireball, RowDestroy): each prefab has a pool of instances; an inactive one is
 * handed out again, else a new one is made.
 */
using System.Collections.Generic;
using UnityEngine;

public static class CFX_SpawnSystem {

	static Dictionary<GameObject, List<GameObject>> pools = new Dictionary<GameObject, List<GameObject>>();

	public static GameObject GetNextObject(GameObject sourceObj, bool activateObject) {
		List<GameObject> pool;
		if(!pools.TryGetValue(sourceObj, out pool))
			pools[sourceObj] = pool = new List<GameObject>();
		pool.RemoveAll(go => go == null);
		GameObject next = pool.Find(go => !go.activeSelf);
		if(next == null) {
			next = (GameObject)Object.Instantiate(sourceObj);
			pool.Add(next);
		}
		if(activateObject)
			next.SetActive(true);
		return next;
	}
}
