/*
 * Opens the url field in a browser when this object is clicked.
 */
using UnityEngine;

public class ClickAndNavigateToUrl : MonoBehaviour {

	public string url;
		
		void OnMouseDown(){
			Application.OpenURL(url);
		}
	}
