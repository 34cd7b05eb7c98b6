/*
 * Retags this GameObject as "Other" whenever a collider exits its 3D trigger.
 */
using UnityEngine;
[System.Serializable]
public class OnTriggerExitNoForce : MonoBehaviour {
	// Use this for initialization
	public void Start () {
		}
	
	public void OnTriggerExit (Collider other) {	
		gameObject.tag = "Other";
		}
	}
