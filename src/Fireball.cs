using UnityEngine;

public class Fireball : PowerUp {
	
	public override void ActivatePowerUp( GameObject target, GameObject blocksObject ) {
		
		float deleteDelay = 0.0f; //Use these to create a building explosion effect if destroyed in a row
		
		//With wacky elements, there's beeeetter ways to do this, but either way it works!
		Destroy[] blocks = new Destroy[blocksObject.transform.childCount];
		for ( int i = 0; i < blocks.Length; i++ ){
			blocks[i] = blocksObject.transform.GetChild(i).GetComponent<Destroy>();
		}
		
		Destroy ballHit = target.GetComponent<Destroy>();
		Destroy[] destroyConverted = new Destroy[blocks.Length];
		
		for ( int j = 0; j < blocks.Length; j++ ) {
			if(Vector3.Distance(blocks[j].transform.position, ballHit.transform.position) < 2f)
				destroyConverted[j] = blocks[j];
		}
		CoroutineCaller.instance.DoAction(() => {
			// actions to destroy the blocks close to target 
			for(int j = 0 ; j < destroyConverted.Length ; j++) {
				if(destroyConverted[j] != null)
					destroyConverted[j].DeleteBlock(false);
			}
	    }, deleteDelay);
	
		// CFX_SpawnSystem object pools our particle effects so that they don't need to get instantiated on use
		GameObject effect = CFX_SpawnSystem.GetNextObject(ballEffect, true);
		effect.transform.position = target.transform.position;
		
		GameObject.FindWithTag("Sounds").audio.PlayOneShot(soundEffect, 1f);
	}
}
