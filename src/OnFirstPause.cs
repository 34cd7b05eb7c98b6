/*
 * Toggles on alternate clicks: the first shows ObjToActive, hides both other objects and disables
 * the instructions button's OnMouseSettings handler; the second reverses all of that and resets
 * counter to 0.
 */
using UnityEngine;
[System.Serializable]
public class OnFirstPause : MonoBehaviour {
	
	public GameObject ObjToActive;
	public GameObject ObjToDeActive1;
	public GameObject ObjToDeActive2;
	public GameObject InstructionsButton;
	public int counter;
	

	
	public void OnMouseDown () {
		// OnMouseDown still reaches disabled components, so this check makes enabled = false
		// actually ignore clicks.
		if ( enabled == false )
		return;
		
		counter++;
		if (counter == 1 ) {
			ObjToActive.SetActive(true);
			ObjToDeActive1.SetActive(false);
			ObjToDeActive2.SetActive(false);
			InstructionsButton.GetComponent<OnMouseSettings>().enabled = false;
		}
		if (counter == 2 ) {	
			ObjToActive.SetActive(false);
			InstructionsButton.GetComponent<OnMouseSettings>().enabled = true;			
			ObjToDeActive1.SetActive(true);
			ObjToDeActive2.SetActive(true);	
			counter = 0;	
		}


		}
}
