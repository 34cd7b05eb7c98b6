/*
 * Destroys its own GameObject five seconds after Start, which runs as a coroutine.
 */
using UnityEngine;
using System.Collections;
[System.Serializable]
public class DestroyAfterSeconts : MonoBehaviour {
	// Use this for initialization
	public IEnumerator Start () {
		yield return new WaitForSeconds(5);
		Destroy(gameObject);
		}
	
}
