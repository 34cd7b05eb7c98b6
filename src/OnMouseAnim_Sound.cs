/*
 * Plays AnimationIn with the attached sound when the mouse is pressed on this object, and
 * AnimationOut when it is released.
 */
using UnityEngine;
[System.Serializable]
public class OnMouseAnim_Sound : MonoBehaviour {
	public string AnimationIn;
	public string AnimationOut;
	public void OnMouseDown () {
		GetComponent<Animation>().Play(AnimationIn);		
		GetComponent<AudioSource>().Play();
		}
	public void OnMouseUp () {
		GetComponent<Animation>().Play(AnimationOut);		
		}
	}
