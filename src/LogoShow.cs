/*
 * Shows the logo scene for two seconds, then loads the Menu scene.
 */
using UnityEngine;
using System.Collections;

public class LogoShow : MonoBehaviour {

    void Start () {
		StartCoroutine(ShowLogo());
	}

	IEnumerator ShowLogo () {
		yield return new WaitForSeconds(2.0F);
		Application.LoadLevel ("Menu");

	}
}
