/*
 * Toggles pause on alternate clicks: the first click shows PauseSign, mutes player and music,
 * disables jumping, Platformer and score counting, and stops time; the second restores all of
 * these and resets counter. OnMouseSettings reads counter to tell whether a pause was active.
 */
using UnityEngine;
[System.Serializable]
public class OnMousePause : MonoBehaviour {
	
	public GameObject PauseSign;
	public GameObject Player;
	public GameObject Music;
	public GameObject Button;
	public GameObject MyScoreCounter;
	public int counter;
	
	public void OnMouseDown () {
		// OnMouseSettings disables this component while settings are open, and this check makes
		// that block clicks.
		if ( enabled == false )
		return;
		
		counter++;
		if (counter == 1 ) {
			PauseSign.SetActive(true);
			Player.GetComponent<AudioSource>().volume = 0;
			Music.GetComponent<AudioSource>().volume = 0;
			Button.GetComponent<OnMouseDownJump>().enabled = false;
			Player.GetComponent<Platformer>().enabled = false;
			MyScoreCounter.GetComponent<ScoreCounter>().enabled = false;
			Time.timeScale = 0;
			// The physics step follows the time scale: 0.02 × 0 = 0 while paused, and 0.02 × 1 =
			// 0.02 on resume.
			Time.fixedDeltaTime = 0.02F * Time.timeScale;
		}
		if (counter == 2 ) {
			counter = 0;
			PauseSign.SetActive(false);
			Player.GetComponent<AudioSource>().volume = 1;
			Music.GetComponent<AudioSource>().volume = 1;
			Button.GetComponent<OnMouseDownJump>().enabled = true;
			Player.GetComponent<Platformer>().enabled = true;
			MyScoreCounter.GetComponent<ScoreCounter>().enabled = true;
			Time.timeScale = 1;
			Time.fixedDeltaTime = 0.02F * Time.timeScale;
		}


		}
}
