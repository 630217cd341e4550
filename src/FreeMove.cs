using UnityEngine;

public class FreeMove : MonoBehaviour
{
		public bool smallBall;

		// Update is called once per frame
		void Update ()
		{
				if (Input.GetMouseButtonUp (0) || Input.GetMouseButtonUp (1)) {
						transform.parent = null;
						//tiny ball in world2
						if(smallBall)
							transform.localScale = new Vector3(.25f, .25f, .25f);
						
						foreach (GameObject go in GameObject.FindGameObjectsWithTag("Respawn"))
						go.SetActive(false);	//hous off with respawn markings
						
						if(this.GetComponent<BallFlappyMove>() != null)
						this.GetComponent<BallFlappyMove>().enabled = true;
						
						else
						this.GetComponent<BallMove>().enabled = true;
						this.enabled = false;
				}
		}
}
