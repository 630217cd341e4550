/*
 * Lists the prefabs and scene objects set in the inspector and shares them as static arrays with
 * UniqueGameLogic, together with the objects made from the prefabs: InstantiatePrefab makes one by
 * prefab name and records it, DestroyObject forgets and destroys it.
 */
using UnityEngine;
using System.Collections.Generic;

public class UniqueObjectManager : MonoBehaviour {

	public GameObject[] prefabs;
	public GameObject[] sceneObjects;

	public static GameObject[] Prefabs;
	public static GameObject[] SceneObjects;
	public static List<GameObject> CreatedObjects;

	void Awake() {
		Prefabs = prefabs;
		SceneObjects = sceneObjects;
		CreatedObjects = new List<GameObject>();
	}

	public static void InstantiatePrefab(string prefabName, Vector3 position, Quaternion rotation) {
		GameObject prefab = System.Array.Find(Prefabs, p => p.name == prefabName);
		CreatedObjects.Add((GameObject)Instantiate(prefab, position, rotation));
	}

	public static void DestroyObject(GameObject go) {
		CreatedObjects.Remove(go);
		Destroy(go);
	}
}
