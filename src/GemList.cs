using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// Returns one gem prefab chosen uniformly from gems.
/// </summary>
public class GemList : MonoBehaviour {
	public List<GameObject> gems;
	
	public GameObject GiveDiamond(){
		return gems[Random.Range(0, gems.Count)];
	}
}
