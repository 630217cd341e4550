/*
 * Randomly churns the objects tracked by UniqueObjectManager: Start launches three endless
 * coroutines that each wait three seconds, then act once a second on the manager's shared
 * CreatedObjects, Prefabs and SceneObjects collections. They stop only when this component's
 * object is disabled or destroyed.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class UniqueGameLogic : MonoBehaviour {
 public UniqueGameLogic()
 {
 }

 public void Start()
 {
  StartCoroutine(DestroyOrCreateRoutine(3, 1));
  StartCoroutine(ScaleRoutine(3, 1));
  StartCoroutine(MakeChildRoutine(3, 1));
 } // End of Start.

 public IEnumerator DestroyOrCreateRoutine(float delaySeconds, float runEverySeconds)
 {
  yield return new WaitForSeconds(delaySeconds);
  while (true)
  {
   // Keeps the created count near ten: above nine, a random object is destroyed; otherwise a
   // random prefab is spawned by name within ten units of the origin.
   if (UniqueObjectManager.CreatedObjects.Count > 9)
    UniqueObjectManager.DestroyObject(UniqueObjectManager.CreatedObjects[Random.Range(0, UniqueObjectManager.CreatedObjects.Count)]);
   else
    UniqueObjectManager.InstantiatePrefab(UniqueObjectManager.Prefabs[Random.Range(0, UniqueObjectManager.Prefabs.Length)].name, Random.insideUnitSphere * 10, Random.rotation);
   yield return new WaitForSeconds(runEverySeconds);
  } // End of while (true).
 } // End of DestroyOrCreateRoutine.


 public IEnumerator MakeChildRoutine(float delaySeconds, float runEverySeconds)
 {
  yield return new WaitForSeconds(delaySeconds);
  while (true)
  {
   // Needs at least five objects; the parent index starts at 1, so element 0 is never parented to
   // itself.
   if (UniqueObjectManager.CreatedObjects.Count > 4)
    UniqueObjectManager.CreatedObjects[0].transform.parent = UniqueObjectManager.CreatedObjects[Random.Range(1, UniqueObjectManager.CreatedObjects.Count)].transform;
   yield return new WaitForSeconds(runEverySeconds);
  } // End of while (true).
 } // End of MakeChildRoutine.

 public IEnumerator ScaleRoutine(float delaySeconds, float runEverySeconds)
 {
  yield return new WaitForSeconds(delaySeconds);
  while (true)
  {
   UniqueObjectManager.SceneObjects[Random.Range(0, UniqueObjectManager.SceneObjects.Length)].transform.localScale = Random.insideUnitSphere;
   yield return new WaitForSeconds(runEverySeconds);
  } // End of while (true).
 } // End of ScaleRoutine.
} // End of UniqueGameLogic.
