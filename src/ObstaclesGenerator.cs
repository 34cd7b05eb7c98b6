/*
 * Endlessly spawns a randomly chosen prefab from dropObject at this transform, waiting a random
 * time between FrequencyMin and FrequencyMax seconds between spawns.
 */
using UnityEngine;
using System.Collections;
[System.Serializable]
public class ObstaclesGenerator : MonoBehaviour {
    public GameObject[] dropObject;
    public float FrequencyMax;
	public float FrequencyMin;
	
	// Use this for initialization
	public IEnumerator Start () {
		while(true){
		// Integer Random.Range excludes its upper bound, so the index runs from 0 to Length - 1.
		Instantiate(dropObject[Random.Range(0, dropObject.Length)], transform.position, transform.rotation);
		yield return new WaitForSeconds(Random.Range(FrequencyMin, FrequencyMax));
			
			
			}
		}
	}
