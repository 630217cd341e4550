/*
 * Controls the ball's speed by height. Below a slow-down line it is held at a minimum speed and
 * loses its trail; above the line it speeds up 1% a frame up to a ceiling and gains a trail. The
 * line and the ceiling are set from the getsHarder difficulty in PlayerPrefs when the ball is
 * enabled. A paddle hit sets a new upward velocity from the hit offset and resets the combo in
 * BlockCounter. A wall hit more than 7 seconds after the last paddle hit switches on a constant
 * force for 2 seconds.
 */
using UnityEngine;
using System.Collections;
using System;

public class BallMove : MonoBehaviour {
	public float Speed; // Pallon minimivauhti
	public float MaxSpeed; // Pallon maksimivauhti, alkuarvo, joka kasvaa tarvittaessa
	public float MaxSpeedLimit; // Pallon MaxSpeedin yläraja
	public float acceleration; // Siistimpi nopeuden kasvu
	public float BallPaddleTurn; // Miten paljon pallo kääntyy, kun osuu servaimeen sivummalle
	public GameObject trailOrigin;
	
	private GameObject trailInstance;
	private bool trailCreated = false;
	
	private BlockCounter counter;

	private float aikaIlmassa;

	public float maxSlowDownHeight;
	public float minSlowDown = -2.5f;
	private float currentSlowDown; // Korkeus, jonka alapuolella pallo hidastetaan
		
	// Use this for initialization
	void Start () {
		this.rigidbody.isKinematic = false;
		
		// Random.Range with ints excludes the upper bound, so x is a whole number from -3 to 2.
		this.rigidbody.velocity = new Vector3(UnityEngine.Random.Range(-3,3), 7, 0);
		
		counter = GameObject.FindWithTag("Blocks").GetComponent<BlockCounter>();	
		
		aikaIlmassa = Time.time;
	}
	void OnEnable(){
		float maraton = PlayerPrefs.GetFloat("getsHarder");
		// Lerp clamps getsHarder to 0..1, so at 0.4 the line sits 40% of the way from minSlowDown
		// to maxSlowDownHeight.
		currentSlowDown = Mathf.Lerp(minSlowDown, maxSlowDownHeight, maraton);
		if(maraton > 0.5f){ // Kovemmaksi
			// At getsHarder 0.7 the ceiling grows by 70%.
			MaxSpeed *= (1.0f + maraton); // Nopeampi
			if(MaxSpeed > MaxSpeedLimit){ // Rajataan yläraja
				MaxSpeed = MaxSpeedLimit;
			}
		}
	}
	// Update is called once per frame
	void Update () {
		if(transform.position.y < currentSlowDown){ // Hidastusalueella nopeus pidetään minimissä
			rigidbody.velocity = Speed * rigidbody.velocity.normalized;
			if(trailCreated){ // Poistetaan trail
				// The trail is unparented and left where it is, not destroyed, so a new one is
				// made on the next climb.
				trailInstance.transform.parent = null;
				trailCreated = false;
			}
		}
		if(transform.position.y > currentSlowDown){ // Hidastusalueen yläpuolella kiihdytetään
			if(rigidbody.velocity.magnitude < MaxSpeed){
				if(rigidbody.velocity.magnitude < 1)
					rigidbody.velocity *= acceleration; // Muuten liian pieni nopeus jumittaa pallon
				rigidbody.velocity *= 1.01f; // Aina kiihdytystä
	
				if(!trailCreated){ // Luodaan trail
					trailInstance = Instantiate(trailOrigin, transform.position, Quaternion.identity) as GameObject;
					trailInstance.transform.parent = this.transform;
					trailCreated = true;
				}
	
			}
		}
	}

	IEnumerator NostaPallo(){ // Jos pallo jumittuu, nostetaan sitä hetken voimalla
		constantForce.enabled = true;
		yield return new WaitForSeconds(2.0f);
		constantForce.enabled = false;
	}
	IEnumerator trailOn(){
		yield return new WaitForSeconds(0.1f);
	}

	void OnCollisionEnter(Collision collision){
		foreach(ContactPoint contactPoint in collision.contacts){
			if(contactPoint.otherCollider.name.Equals("Player paddle")){ // Jos pallo osuu servaimeen
				aikaIlmassa = Time.time;
				contactPoint.otherCollider.audio.Play(); // Äänen toisto
				if(transform.position.x < contactPoint.otherCollider.transform.position.x){ // Jos osuu servaimen vasemmalle puolelle
					// Both branches give x = (ballX - paddleX) × BallPaddleTurn × 0.6 with y fixed
					// at 100. For example, a hit 0.5 left of centre with BallPaddleTurn 10 gives
					// (-3, 100). Below the slow-down line Update rescales the speed to Speed, so
					// there the offset sets only the direction.
					rigidbody.velocity = new Vector3(-(contactPoint.otherCollider.transform.position.x - transform.position.x) * BallPaddleTurn * 0.6f, 100, 0); // Pallo menee vasemmalle
				}
				else{ // Jos oikealle:
					rigidbody.velocity = new Vector3((transform.position.x - contactPoint.otherCollider.transform.position.x) * BallPaddleTurn * 0.6f, 100, 0); // Pallo menee oikealle
				}
				counter.ResetCombo();
			}
			if(contactPoint.otherCollider.tag == "Wall"){ // Äänen toisto seinistä
				contactPoint.otherCollider.audio.Play();
				if(Time.time - aikaIlmassa > 7){
					aikaIlmassa = Time.time;
					StartCoroutine(NostaPallo());
				}
			}
		}
	}
}
