using UnityEngine;
using System.Collections;

[RequireComponent(typeof(ParticleSystem))]
public class CFX_AutoDestructShuriken : MonoBehaviour
{
	public bool OnlyDeactivate;

	void OnEnable()
	{
		StartCoroutine("CheckIfAlive");
	}

	IEnumerator CheckIfAlive ()
	{
		ParticleSystem ps = this.GetComponent<ParticleSystem>();
		
		while(ps != null)
		{
			yield return new WaitForSeconds(0.5f);
			if(!ps.IsAlive(true))
			{
				if(OnlyDeactivate) 
				{
					#if UNITY_3_5
					this.gameObject.SetActiveRecursively(false);
					#else
					this.gameObject.SetActive(false);
					#endif
				}
				else
				{
					GameObject.Destroy(this.gameObject);
				}

				break;
			}
		}
	}
}
