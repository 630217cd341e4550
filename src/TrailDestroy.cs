/*
 * Destroys this object half a second after it loses its parent.
 */
using UnityEngine;
using System.Collections;

public class TrailDestroy : MonoBehaviour {

    void LateUpdate()
    {
        // A new coroutine starts every frame while the object has no parent; the first one to
        // finish destroys it.
        if (transform.parent == null)
            StartCoroutine(trailOff());
    }

    IEnumerator trailOff()
    {
        yield return new WaitForSeconds(0.5f);
        Destroy(gameObject);
    }
}
