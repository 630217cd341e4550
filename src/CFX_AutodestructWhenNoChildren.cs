/*
 * Destroys its object on the first frame it has no children.
 */
using UnityEngine;

public class CFX_AutodestructWhenNoChildren : MonoBehaviour
{
	void Update ()
	{
		if(this.transform.childCount == 0)
		{
			UnityEngine.Object.Destroy(this.gameObject);
		}
	}
}
