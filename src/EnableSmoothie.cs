/*
 * Stores a mixer on/off flag through setMixer, which createMixer checks.
 */
using UnityEngine;

public class EnableSmoothie : MonoBehaviour {

	public GameObject SmoothieMixer;
	FruitCameraCreate fruitScript;
	
	bool MixerOn;
	// Use this for initialization
	void Start () {
		
	}
	
	public void setMixer(bool OnOff){
		
		MixerOn = OnOff;
		
	}
	
	public void createMixer()
	{
		if(!MixerOn)
		{
		}
	}
}
