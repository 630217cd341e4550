using UnityEngine;
/// <summary>
/// PaddleMove is controlling the paddle and background texture movemnet
/// </summary>
public class PaddleMove : MonoBehaviour {

	public float moveArea;
	public GameObject backWall; //Wall behind the blocks
	public GameObject rightWall;
	public GameObject leftWall;
	public Vector2 liikautaTekstuuria; // How much affecting to background texture movement
	Vector2 aiempiPaddle;
	Vector2 aiempi;
	Vector2 aiempiLeft;
	float leftLimit = -2.857467f;
	float rightLimit = 2.855467f;

	void Start () {
		aiempi = backWall.renderer.material.GetTextureOffset( "_MainTex");
		aiempiLeft = leftWall.renderer.material.GetTextureOffset( "_MainTex");
	}
	
	void Update () {
		Vector3 mousePosInWorld = Camera.main.ScreenToWorldPoint (Input.mousePosition); // Screen to world
		
		// Following the mouse
		if (mousePosInWorld.x < transform.position.x && leftLimit < transform.position.x ) {
			backWall.renderer.material.SetTextureOffset ("_MainTex", aiempi - liikautaTekstuuria);
			rightWall.renderer.material.SetTextureOffset ("_MainTex", aiempi - liikautaTekstuuria);
			leftWall.renderer.material.SetTextureOffset ("_MainTex", aiempiLeft = aiempiLeft + liikautaTekstuuria);
		} else if (transform.position.x < mousePosInWorld.x) {
			if(transform.position.x < rightLimit){
			backWall.renderer.material.SetTextureOffset ("_MainTex", aiempi + liikautaTekstuuria);
			rightWall.renderer.material.SetTextureOffset ("_MainTex", aiempi + liikautaTekstuuria);
			leftWall.renderer.material.SetTextureOffset ("_MainTex", aiempiLeft = aiempiLeft - liikautaTekstuuria);
			}
		} 

		aiempi = backWall.renderer.material.GetTextureOffset( "_MainTex");

		transform.position = new Vector3(mousePosInWorld.x, transform.position.y, transform.position.z);

		// Limitations so that paddle won't get to far what you can see in camera's view
		if(mousePosInWorld.x < -2.7){
			transform.position = new Vector3(leftLimit, transform.position.y, transform.position.z);
		}
		
		if(mousePosInWorld.x > 2.7){
			transform.position = new Vector3(rightLimit, transform.position.y, transform.position.z);
		}
		
	}
	
	float countRotation(float pointX){
		return pointX * 7.4074073f;
	}


}
