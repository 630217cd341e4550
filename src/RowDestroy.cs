/*
 * Power-up that clears the hit block's whole row: it collects the Destroy component of every child
 * of the blocks object, keeps those whose gridY equals the target's, and passes that array, with
 * null gaps, to BlockCounter.TurnBlocksToFruits. It then spawns a pooled effect and plays the
 * sound at 0.4 volume.
 */
using UnityEngine;

public class RowDestroy : PowerUp {

	public GameObject secondaryEffect;

	public override void ActivatePowerUp( GameObject target, GameObject blocksObject ) {
		Destroy[] blocks = new Destroy[blocksObject.transform.childCount];
		for ( int i = 0; i < blocks.Length; i++ ){
			blocks[i] = blocksObject.transform.GetChild(i).GetComponent<Destroy>();
		}

		Destroy ballHit = target.GetComponent<Destroy>();
		Destroy[] destroyConverted = new Destroy[blocks.Length];
		for ( int j = 0; j < blocks.Length; j++ ) {
			if(blocks[j].gridY == ballHit.gridY)
				destroyConverted[j] = blocks[j];
		}
		blocksObject.GetComponent<BlockCounter>().TurnBlocksToFruits(destroyConverted);
		
		// CFX_SpawnSystem object pools our particle effects so that they don't need to get instantiated on use

		GameObject effect;

		// In the Blue world the secondary effect's height comes from the grid row, e.g. gridY 3
		// gives 1.8 + 1.74 = 3.54; elsewhere the main effect uses the target's height.
		if (GameObject.FindWithTag ("RandomWacky").GetComponent<RandomWacky> ().GetCurrentWorldName () == "Blue") {
			effect = CFX_SpawnSystem.GetNextObject (secondaryEffect, true);
			effect.transform.position = new Vector3 (0, 1.8f + 0.58f*ballHit.gridY, -5f); //Multiply vertical delta with gridy
		} else {
			effect = CFX_SpawnSystem.GetNextObject (ballEffect, true);
			effect.transform.position = new Vector3 (0, target.transform.position.y, -5f);
		}

		GameObject.FindWithTag("Sounds").audio.PlayOneShot(soundEffect, 0.4f);
	}
}
