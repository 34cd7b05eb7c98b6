/*
 * Toggles an instructions panel on alternate clicks: the first click plays AnimationIn with a
 * sound and disables the main and settings buttons' click handlers, the second plays AnimationOut,
 * re-enables them and resets counter to 0.
 */
using UnityEngine;
[System.Serializable]
public class InstructionsScript : MonoBehaviour {
	public string AnimationIn;
	public string AnimationOut;
	public int counter;
	public GameObject MainButton;
	public GameObject SettingButton;
	
	public void OnMouseDown () {
		// Unity sends OnMouseDown even to disabled components, so this check is what lets
		// OnMouseSettings block these clicks by disabling this script.
		if ( enabled == false )
		return;
		
		counter++;
		if (counter == 1 ) {
		GetComponent<Animation>().CrossFade(AnimationIn);		
		GetComponent<AudioSource>().Play();
		MainButton.GetComponent<OnStartScene>().enabled = false;
		SettingButton.GetComponent<OnMouseSettings>().enabled = false;	
			}
		if (counter == 2 ) {	
		GetComponent<Animation>().CrossFade(AnimationOut);		
			GetComponent<AudioSource>().Play();
		MainButton.GetComponent<OnStartScene>().enabled = true;
		SettingButton.GetComponent<OnMouseSettings>().enabled = true;	
		counter = 0;
			}


		}
}
