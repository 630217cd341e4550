/*
 * Returns true with roughly the given probability, comparing a random value from 0 to 1.
 */
using UnityEngine;

public static class Probability {

	public static bool DoOrNot(float probability){
		if(Random.Range (0f,1f) <= probability){
			return true;
		}
		return false;
	}
}
