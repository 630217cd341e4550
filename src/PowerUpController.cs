/*
 * Picks a random power-up, shows its messages and refills its shots. Each PowerUpEffect call then
 * fires it at a target until its shots run out or its duration passes, after which currentPowerUp
 * is cleared.
 */
using UnityEngine;
using System.Collections.Generic;

public class PowerUpController : MonoBehaviour {

	public PowerUp currentPowerUp;
	
	public List<PowerUp> powerUps;

	GameObject blocksObject;
	float powerUpStartTime;

	void Start () {
		blocksObject = GameObject.FindWithTag("Blocks");
	}

	public void LotCurrentPowerUp(){
		currentPowerUp = powerUps[Random.Range(0, powerUps.Count)];
		GameObject go = GameObject.FindWithTag("Finish");
		if(go != null){
			go.GetComponent<TextsScript>().ShowMessage(currentPowerUp.activatedMessage, currentPowerUp.activatedMessage2);
		}
		powerUpStartTime = Time.time;
		currentPowerUp.shotsCurrent = currentPowerUp.shotsMax;
	}
	
	public void PowerUpEffect(GameObject target){
		if(currentPowerUp != null){
			if(currentPowerUp.shotsCurrent > 0){
				currentPowerUp.ActivatePowerUp(target, blocksObject);
				currentPowerUp.shotsCurrent--;
			}

			// Expiry is checked after firing and only when a hit arrives, so an expired power-up
			// can still fire once.
			if(Time.time > currentPowerUp.powerUpDuration + powerUpStartTime || currentPowerUp.shotsCurrent <= 0){
				DisablePowerUp();
			}
		}
	}

	public void DisablePowerUp () {
		currentPowerUp = null;
	}
}
