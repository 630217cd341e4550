using UnityEngine;

public class Catchable : MonoBehaviour {

	BlockCounter counter;
	string _fruitName;
	int _comboValue;
	public string decreaseCall;

	public string fruitName
	{
		get { return _fruitName; }
	}

	// Use this for initialization
	void Start () {
		counter = GameObject.FindWithTag ("Blocks").GetComponent<BlockCounter>();
		_fruitName = transform.name.Substring(0, transform.name.Length-7);
	}

	void OnCollisionEnter(Collision collision){
		if(collision.contacts[0].otherCollider.name == "Player paddle")
			DestroyCatchable();
	}

	void OnMouseEnter(){
		DestroyCatchable();
	}

	void DestroyCatchable(){
		counter.SendMessage(decreaseCall, this);
		Destroy(gameObject);
	}

	void LateUpdate(){
	//This is way below play field, and fruits tend to go there
	//fruits also tend to elevate above play field.
	if(transform.position.y <= -7 || transform.position.y >= 10){
			counter.DecreaseFruitInTheAir(false);
			Destroy(gameObject);
		}
	}
}
