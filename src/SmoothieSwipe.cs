/*
 * Watches this object's height every frame. Once y passes 1001 it destroys itself, tells the
 * parent's EnableSmoothie to turn the mixer off, and spawns a rocket and a bubble effect at one
 * fixed world point.
 */
using UnityEngine;

public class SmoothieSwipe : MonoBehaviour {

    private Camera fruitCamera;
    private EnableSmoothie enableSmoothie;
    public GameObject SmoothieRocket;
    public ParticleSystem bubbles;

	// Use this for initialization
	void Start () {
        // Both references come from the parent, so this object must sit under an object that
        // carries a Camera and an EnableSmoothie.
        fruitCamera = transform.parent.GetComponent<Camera>();
        enableSmoothie = transform.parent.GetComponent<EnableSmoothie>();
	}
	
	// Update is called once per frame
	void Update () {
        if (transform.position.y > 1001f)
        {
            // Destroy takes effect at the end of the frame, so the three calls below still run.
            Destroy(gameObject);
            enableSmoothie.setMixer(false);
            Instantiate(SmoothieRocket, new Vector3(1001.254f, 998.7181f, 1002.199f), Quaternion.identity);
            Instantiate(bubbles, new Vector3(1001.254f, 998.7181f, 1002.199f), Quaternion.identity);
            
        }
	}
}
