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
	public static List<GameObject> CreatedObjects = new List<GameObject>();

	void Awake() {
		Prefabs = prefabs;
		SceneObjects = sceneObjects;
		CreatedObjects = new List<GameObject>();
	}

	public static GameObject InstantiatePrefab(string prefabName, Vector3 position, Quaternion rotation) {
		GameObject prefab = System.Array.Find(Prefabs, p => p.name == prefabName);
		GameObject created = (GameObject)Instantiate(prefab, position, rotation);
		CreatedObjects.Add(created);
		return created;
	}

	public static void DestroyObject(GameObject go) {
		CreatedObjects.Remove(go);
		Destroy(go);
	}
}
