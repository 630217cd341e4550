/*
 * Picks fruit prefabs by chance. Each entry in GivenProbabilities is the start of a fruit's
 * interval, and the interval is 1/count wide. If none are given, Start spaces the starts evenly: 4
 * fruits get 0, 0.25, 0.5 and 0.75, so a draw of 0.6 gives fruit 2. A draw that lands in no
 * interval falls back to a uniform pick.
 */
using UnityEngine;
using System.Collections.Generic;

public class FruitList : MonoBehaviour {
	public List<GameObject> fruits;
	public float[] GivenProbabilities;
	public float probabilityMarginal;
	
	List<string> fruitsString;
	
	void Awake(){
		fruitsString = new List<string>();
		foreach(GameObject fruit in fruits){
			fruitsString.Add(fruit.name);
		}
	}
	
	// Use this for initialization
	void Start () {
		
		float sum=0f;
		// Any inspector value is overwritten here with one over the fruit count.
		probabilityMarginal = 1f / fruits.Count;
		
		if(GivenProbabilities.Length == 0){
			GivenProbabilities = new float[fruits.Count];
			float marginal = 0f;
			for(int i=0; i<GivenProbabilities.Length; i++){
				GivenProbabilities[i] = marginal;
				marginal += probabilityMarginal;
			}
		}
		
		for(int i=0; i<GivenProbabilities.Length; i++){
			sum += GivenProbabilities[i];
		}
	}
	
	public List<GameObject> GetFruitList(){
		return fruits;
	}
	
	// give random fruit with probabilities
	public GameObject GiveFruit(){
		float RandomValue = Random.Range(0.0f, 1.0f);
		
		// The first interval that holds the draw wins. A draw of exactly 1.0, which the float
		// range allows, matches no even interval.
		for(int i=0; i<GivenProbabilities.Length; i++)
		{
			if(GivenProbabilities[i] <= RandomValue && RandomValue < (GivenProbabilities[i] + probabilityMarginal))
			{
				return fruits[i];
			}
		}
		return fruits[Random.Range(0, fruits.Count)];
	}
	
	public List<string> GetFruitsString(){
		return fruitsString;
	}
}
