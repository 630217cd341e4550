/*
 * Shows a two-line message when the scene starts. SetText overwrites only when the new priority
 * beats the last one shown, so in Start the streak (0), the game-over note (3) and the scene notes
 * (9) each win over the earlier ones. Outside callers need a priority above the current one.
 */
using UnityEngine;

public class TextOutput : MonoBehaviour {
    
    public string sceneNote1;
    public string sceneNote2;
    private int currentInfoPriority = -1;
    private bool diamondLevel;
    
   
	// Use this for initialization
	void Start () {

	    int levelsInARow = PlayerPrefs.GetInt("levelsInARow",0);
        int justGameOver = PlayerPrefs.GetInt("justGameOver", 0);
        // print some messages on load
	    
	    if (levelsInARow > 1)
	    {
            SetText(levelsInARow + " levels", "in a row", 0);
        }
        
	    if (justGameOver == 1)
	    {
            SetText("Game's", "not over", 3);
        }
        
        // Unity serialises public strings as empty rather than null, so an empty note counts as
        // none and leaves the notes above in place.
        if (!string.IsNullOrEmpty(sceneNote1) || !string.IsNullOrEmpty(sceneNote2))
        {
            SetText(sceneNote1, sceneNote2, 9);
        }
	    
    }

    public void SetText(string text1, string text2, int infoPriority)
    {
        if (currentInfoPriority < infoPriority)
        {
            currentInfoPriority = infoPriority;
            // Child 1 holds the first line and child 0 the second; both need a TextMesh.
            transform.GetChild(1).GetComponent<TextMesh>().text = text1;
            transform.GetChild(0).GetComponent<TextMesh>().text = text2;
        }

    }

    internal void SetDiamond()
    {
        diamondLevel = true;
    }
}
