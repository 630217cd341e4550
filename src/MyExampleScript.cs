/*
 * Component with two public fields preset to sample values.
 */
using UnityEngine;

public class MyExampleScript : MonoBehaviour 
{		
	public int[] intArray = { 1, 2, 3, 4, 5 };
	public string myString = "myString";
}
