using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// Holds the pool of level colour objects. DrawForColor picks one uniformly, GetBlue returns a
/// fixed one, and Awake caches each LevelColor for GetColors.
/// </summary>
public class DrawForColors : MonoBehaviour {
	
	public List<GameObject> colors;
	List<LevelColor> list;
	public GameObject Blue;
	
	
	void Awake(){
		list = new List<LevelColor>();
		foreach(GameObject go in colors){
			list.Add(go.GetComponent<LevelColor>());
		}
	}
	
	public GameObject DrawForColor(){
		// The integer range excludes Count, so every index is valid.
		int arvottu = Random.Range(0, colors.Count);
		
		return colors[arvottu];
	}
	
	public List<LevelColor> GetColors(){
		return list;
	}
	
	public GameObject GetBlue()
	{
		return Blue;
	}
}
