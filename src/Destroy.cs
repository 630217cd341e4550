/*
 * Runs one brick. Start registers it with the parent's BlockCounter, so the brick must be parented
 * under an object carrying BlockCounter and CreateLevel. Each ball hit costs 30 health, and at
 * zero or below DeleteBlock runs once: it disables the colliders, plays the disappear animation,
 * spawns an effect, adds combo, may drop a fruit or gem, and reports the lost block.
 */
using UnityEngine;
using System.Collections;

public class Destroy : MonoBehaviour {
	
	public TextMesh tapMeText;
		
	Sound aanet;
	BlockCounter counter;
	public GameObject gfx;
	bool touchEnabled, deleted, kops;
	GameObject levelColor;
	FruitList fruits;
	GemList gems;
	private float _healthPoints = 30f;
	private int _blockNumber;
	public int gridX, gridY;
	public bool diamondBlock;
	bool ArvottuAndTouch;
	
	public float healthPoints{
		get {
			return _healthPoints;
		}
		set {
			_healthPoints = value;
		}
	}
	
	public int blockNumber
	{
	get{return _blockNumber;}
	set{_blockNumber= value;}
	
	}
	
	// Use this for initialization
	void Start () {
		counter = transform.parent.GetComponent<BlockCounter>();
		counter.AddBlock();
		aanet = Camera.main.GetComponent<Sound>();
		levelColor = transform.parent.GetComponent<CreateLevel>().GetLevelColorObject();
		fruits = levelColor.GetComponent<FruitList>();
		gems = levelColor.GetComponent<GemList>();
	}
	
	void OnCollisionEnter(Collision collision){
		if(collision.contacts[0].otherCollider.tag == "PlayerBall"){
			// With the default health of 30, one ball hit breaks the block; a health of 60 needs
			// two hits.
			_healthPoints -= 30f;
			// kops limits the power-up effect to the first ball hit on this block.
			if(!kops)
				{
				kops = true;
				collision.contacts[0].otherCollider.GetComponent<PowerUpController>().PowerUpEffect(this.gameObject);
				}
		}
		
		if(_healthPoints <= 0){
			DeleteBlock(true);
		}
	}
	
	public void DeleteBlock(bool audioActive){
		
		if(!deleted)
		{
			if(audioActive){
				aanet.PlaySound();
			}
			
			deleted = true;
			collider.enabled = false;
			transform.GetChild(0).GetComponent<BoxCollider>().enabled = false;
			animation.Play("BlockDisappear");
			// The object is destroyed only after the animation length, so the disappear animation
			// can finish.
			Destroy(this.gameObject, animation["BlockDisappear"].length);
			CFX_SpawnSystem.GetNextObject(gfx, true).transform.position = transform.position;
			counter.AddCombo();
			
			int comboValue = counter.GetComboCount();
			// A fruit drops only from the second block of a combo onward.
			if(comboValue >= 2)
				createCatchable(fruits.GiveFruit(), comboValue);
				
			if(diamondBlock)
				createCatchable(gems.GiveDiamond());
			
			// This is set by SwitchSlowTouch and stays true even after touch is switched off
			// again.
			if(ArvottuAndTouch)
				counter.SetArvottu();
				
			counter.DecreaseBlock();
			
			
		}
	}
	
	/// <summary>
	/// This has to be started with StartCoroutine, and it deletes the block without sound.
	/// </summary>
	public IEnumerator DeleteBlockDelayed(float time)
	{
		yield return new WaitForSeconds(time);
		DeleteBlock(false);
	}
	
	public void BlockTouched(){
		DeleteBlock(true);
	}
	
	public void SwitchBlockTouch(bool OnOff) {
		if(!deleted)
		{
			transform.GetChild(0).GetComponent<BoxCollider>().enabled = OnOff;
			transform.GetChild(0).GetComponent<BlockTouch>().enabled = OnOff;
		}
	}
	
	public void SwitchSlowTouch(bool OnOff) {
		if(!deleted)
		{
			ArvottuAndTouch = true;
			transform.GetChild(0).GetComponent<BoxCollider>().enabled = OnOff;
			transform.GetChild(0).GetComponent<BlockTouch>().enabled = OnOff;
		}
	}
	
	void createCatchable(GameObject catchable){
		createCatchable(catchable, 1);
	}
	
	void createCatchable(GameObject catchable, int comboValue){
		counter.AddCatchable();
		GameObject instance = Instantiate(catchable, transform.position, Quaternion.identity) as GameObject;
		instance.rigidbody.AddTorque(50, 50, 100);
		// The integer range gives −3 to 2, so the sideways force is one of −450 to 300 in steps of
		// 150.
		instance.rigidbody.AddForce(Random.Range(-3, 3)*150, 200, 0);
	}
	
	public void SetLevelColor(GameObject levelColor){
		// Only this field changes. fruits and gems were read in Start, and Start overwrites this
		// field if it has not run yet.
		this.levelColor = levelColor;
	}
}
