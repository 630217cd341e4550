/*
 * Shows or hides the assigned next button by toggling its active state.
 */
using UnityEngine;

public class ShowNextButton : MonoBehaviour {

	public GameObject nextButton;
	public void showNextButton () {
		nextButton.SetActive (true);
	}
	
	public void disactivateNextButton () {
        nextButton.SetActive(false); 
	}
	
}
