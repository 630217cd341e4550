/*
 * Loads the scene named by loadLevel on any frame while Escape is held.
 */
using UnityEngine;

public class EscapeNavigation : MonoBehaviour
{
	public string loadLevel;
	
	void Update () {
   if (Input.GetKey("escape"))
       Application.LoadLevel(loadLevel);
	}
}
