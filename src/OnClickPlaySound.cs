/*
 * Plays the attached AudioSource whenever this object's collider is clicked.
 */
using UnityEngine;
[System.Serializable]
public class OnClickPlaySound : MonoBehaviour {
	// Use this for initialization
	public void Start () {
		}
	public void OnMouseDown () {
		GetComponent<AudioSource>().Play();
		}
	}
