/*
 * Escape, the left mouse button or the right mouse button stores switchScene under the "Switch"
 * key and loads GameScene.
 */
using UnityEngine;

public class WaitForTouch : MonoBehaviour {
    public int switchScene;
	// Update is called once per frame
	void Update () {
        if (Input.GetKeyDown(KeyCode.Escape))
            handleButton();

        if (Input.GetMouseButtonDown(0) || Input.GetMouseButtonDown(1))
            handleButton();
	}

    private void handleButton()
    {
        // Saved before the load, so the value is already in PlayerPrefs when GameScene starts.
        PlayerPrefs.SetInt("Switch", switchScene);
        Application.LoadLevel("GameScene");
    }
}
