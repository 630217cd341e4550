/*
 * Shows collected fruits by cloning a showFruits prefab for each one and laying the clones along
 * four placeholder sides in turn, one 65-unit step per fruit. Finishing a side grants a power-up
 * and moves to the next side. Finishing the fourth side grants a power-up and 25000 points, clears
 * everything and starts again at side 0. Names are saved with ES2 on destroy and rebuilt in Start
 * without granting power-ups.
 */
using UnityEngine;
using System.Collections.Generic;

public class FruitCameraCreate : MonoBehaviour {

	public List<GameObject> showFruits;
	public List<GameObject> collectedFruits;
	public List<GameObject> fruitPlaceHolders;
	
	private float marginal = 65f;
	
	private int fruitcreated, holderIndex, rowIndex;
	// Use this for initialization
	void Start () {
		// When a save exists, the inspector list is kept and the restored fruits are added to it.
		if(ES2.Exists("collectedFruitCamera"))
		{
			List<string> names = ES2.LoadList<string>("collectedFruitCamera");
			foreach(string fruitName in names)
			{
				CreateFruit(fruitName, false);
			}
		}
		else{
			collectedFruits = new List<GameObject>();
		}
	}
	
	void OnDestroy(){
		List<string> names = new List<string>();
			
			if(collectedFruits != null)
			{
			foreach(GameObject fruit in collectedFruits)
				{
				
					// The last seven characters are the "(Clone)" suffix Unity adds to
					// instantiated copies, so the prefab name is stored.
					names.Add(fruit.name.Substring(0, fruit.name.Length-7));
				}
			}
		ES2.Save(names, "collectedFruitCamera");
	}
	
	public void CreateFruit(string fruit, bool activate){
		
		// The name must equal a showFruits prefab name exactly; otherwise Find returns null and
		// instantiating null throws.
		GameObject fruitToCollect = showFruits.Find(//Lambda ftw! Name of the fruit is just the .prefab name, we need only the base.
			delegate (GameObject showFruit){return showFruit.name == fruit;}
		);
		
		GameObject collectedFruit = (GameObject) Instantiate(fruitToCollect, Vector3.zero, fruitToCollect.transform.rotation);
		collectedFruit.GetComponent<RectTransform>().localPosition = GetNewPosition(collectedFruit, activate);
		collectedFruits.Add(collectedFruit);
	}
	
	private Vector3 GetNewPosition(GameObject fruity, bool activate){
		
		// The fruit is parented first, so the position returned below is local to the current
		// side.
		fruity.transform.SetParent(fruitPlaceHolders[holderIndex].transform);
		Vector3 newPosition = Vector3.zero;
		
		switch(holderIndex)
		{
			case 0:
				newPosition = new Vector3(0, 0 + (marginal*rowIndex), 0);
				rowIndex++;
				// 1430 / 65 = 22, so side 0 is full at row 22.
				if(newPosition.y >= 1430)
				{
					ActivatePowerUp(activate);
					FullSide();
				}
				// Row 10 sits at y 650, after which rowIndex is 11, so a halfway power-up is
				// granted as well.
				if(rowIndex == 11)
				ActivatePowerUp(activate);
				break;
			
			case 1:
				newPosition = new Vector3(0 + (marginal*rowIndex), 0, 0);
				rowIndex++;
				// The first x above 790 is at row 13 (845). This fruit is still placed there
				// before the move to side 2.
				if(newPosition.x > 790)
				{
					ActivatePowerUp(activate);
					FullSide();
				}
				break;
			
			case 2:
				newPosition = new Vector3(0, 0 - (marginal*rowIndex), 0);
				rowIndex++;
				if(newPosition.y <= -1430)
				{
					ActivatePowerUp(activate);
					FullSide();
				}
				if(rowIndex == 11)
				ActivatePowerUp(activate);
				break;
			
			case 3:
				newPosition = new Vector3(0 - (marginal*rowIndex), 0, 0);
				rowIndex++;
				if(newPosition.x < -790)
				{
					ActivateSupaPowerUp();
					GameObject.FindWithTag("Blocks").GetComponent<BlockCounter>().AddScores(25000, false);
					ResetAll();
					// ResetAll set holderIndex back to 0, so the fruit is moved to side 0. It
					// survives the reset because it is only added to the list after this method
					// returns.
					fruity.transform.SetParent(fruitPlaceHolders[holderIndex].transform);
					
					newPosition = new Vector3(0, 0 + (marginal*rowIndex), 0);
					rowIndex++;
				}
				break;
		}
		return newPosition;
	}
	
	private void FullSide(){
		rowIndex = 0;
		holderIndex++;
	}
	
	/// <summary>
	/// activate is false for fruits restored from the save, so reloading grants no power-ups.
	/// </summary>
	private void ActivatePowerUp(bool activate){
		if(activate){
		GameObject player = GameObject.FindWithTag("PlayerBall");
			if(player != null)
			{
				player.GetComponent<PowerUpController>().LotCurrentPowerUp();
			}
		}
	}
	
	/// <summary>
	/// Unlike ActivatePowerUp, this ignores the activate flag.
	/// </summary>
	private void ActivateSupaPowerUp(){
		
		GameObject player = GameObject.FindWithTag("PlayerBall");
			if(player != null)
			{
				player.GetComponent<PowerUpController>().LotCurrentPowerUp();
			}
	}
	
	public void ResetAll(){
		rowIndex = 0;
		holderIndex = 0;
		ResetCollected();
	}
	
	void ResetCollected(){
		for(int i=0; i<collectedFruits.Count; i++){
			Destroy(collectedFruits[i]);
		}
		collectedFruits = new List<GameObject>();
		// The save key is deleted too, so an empty set is restored if nothing is saved again.
		ES2.Delete("collectedFruitCamera");
	}
	
	public void EnableKinematic()
	{
		// Every collected fruit goes back under physics by switching kinematic off.
		foreach(GameObject fruit in collectedFruits)
			fruit.rigidbody.isKinematic = false;
	}
	
	
	}
