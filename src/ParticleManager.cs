/*
 * Pools particle systems: Start instantiates four copies of the prefab, and PlayParticles moves
 * the first idle copy to the given position and plays it.
 */
using System.Collections.Generic;
using UnityEngine;

public class ParticleManager : MonoBehaviour {

	public ParticleSystem particles;
	List<ParticleSystem> particleInstances;

	// Use this for initialization
	void Start () {
		particleInstances = new List<ParticleSystem>();
		InstantiateParticleSystems(4);
	}
	
	void InstantiateParticleSystems(int amount){
		for(int i = 0; i < amount; i++){
			particleInstances.Add(Instantiate(particles) as ParticleSystem);
		}
	}

	public void PlayParticles(Vector3 position){
		// If all four copies are playing, the request is dropped.
		foreach(ParticleSystem particle in particleInstances){
			if(particle.isPlaying == false){
				particle.transform.position = position;
				particle.Play();
				break;
			}
		}
	}
}
