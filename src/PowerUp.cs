using UnityEngine;

public abstract class PowerUp : ScriptableObject {
	
	public string activatedMessage; // Message to be shown when powerup is activated
	public string activatedMessage2; // Message to be shown when powerup is activated
	public int shotsMax; // How many times the powerup can be used :)
	public int shotsCurrent;
	public float powerUpDuration; // In seconds
	public GameObject ballEffect; // Ball effect
	public AudioClip soundEffect; // Powerups sound effect
	public abstract void ActivatePowerUp( GameObject target, GameObject blocksObject );
}
