using UnityEngine;
using System.Collections;

/// <summary>
/// Sets the fade Animator on each scene load: scenes 2 to 6 clear fadeOn after 0.15 seconds, and
/// other scenes set it at once. Awake applies the same rule to the scene that is loaded first.
/// </summary>
public class FadePanelScript : MonoBehaviour {
	
	void Awake(){
		 OnLevelWasLoaded(Application.loadedLevel);
	}
	
	void OnLevelWasLoaded(int level){
		if(level >= 2 && level <= 6)
		StartCoroutine(WaitAndAnimate());
		else
		GetComponent<Animator>().SetBool("fadeOn", true);
	}
	
	IEnumerator WaitAndAnimate(){
		yield return new WaitForSeconds(0.15f);
		GetComponent<Animator>().SetBool("fadeOn", false);
	}
}
