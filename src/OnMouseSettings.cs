/*
 * Opens and closes a settings screen on alternate clicks. Opening hides the pause screen and
 * score, shows SettingsObj, mutes player and music, disables the instructions, jump, pause,
 * Platformer and score-counting components, and stops time. Closing reverses these, then
 * re-applies the paused state if OnMousePause's counter shows the game was paused before settings
 * opened. Since the pause button stays disabled while settings are open, its counter cannot change
 * in between.
 */
using UnityEngine;
[System.Serializable]
public class OnMouseSettings : MonoBehaviour {
	public GameObject SettingsObj;
	public GameObject ScoreObj;
	public GameObject PauseButton;
	public GameObject PauseScreen;
	
	public GameObject Player;
	public GameObject Music;
	public GameObject Button;
	public GameObject MyScoreCounter;
	public int counter;
	public GameObject Instruction;
	
	public void OnMouseDown () {
		// InstructionsScript, OnFirstPause and OnEnableDontClose disable this component, and
		// because OnMouseDown still arrives, this check is what blocks clicks then.
		if ( enabled == false )
		return;
		
		counter++;
		if (counter == 1 ) {
			Instruction.GetComponent<InstructionsScript>().enabled = false;
			PauseScreen.SetActive(false);
			SettingsObj.SetActive(true);
			ScoreObj.SetActive(false);
			Player.GetComponent<AudioSource>().volume = 0;
			Music.GetComponent<AudioSource>().volume = 0;
			Button.GetComponent<OnMouseDownJump>().enabled = false;
			PauseButton.GetComponent<OnMousePause>().enabled = false;
			Player.GetComponent<Platformer>().enabled = false;
			MyScoreCounter.GetComponent<ScoreCounter>().enabled = false;
			Time.timeScale = 0;
			Time.fixedDeltaTime = 0.02F * Time.timeScale;
		}
		if (counter == 2 ) {
			counter =0;
				Instruction.GetComponent<InstructionsScript>().enabled = true;
			SettingsObj.SetActive(false);
			ScoreObj.SetActive(true);
			Player.GetComponent<AudioSource>().volume = 1;
			Music.GetComponent<AudioSource>().volume = 1;
			Button.GetComponent<OnMouseDownJump>().enabled = true;
			PauseButton.GetComponent<OnMousePause>().enabled = true;
			MyScoreCounter.GetComponent<ScoreCounter>().enabled = true;
			Player.GetComponent<Platformer>().enabled = true;
			Time.timeScale = 1;
			Time.fixedDeltaTime = 0.02F * Time.timeScale;
			
			// A counter of 1 means OnMousePause was on its paused state; that pause is restored
			// with PauseScreen shown, and the pause button's next click takes its resume branch.
			if (PauseButton.GetComponent<OnMousePause>().counter == 1 ) {
			PauseScreen.SetActive(true);
			Player.GetComponent<AudioSource>().volume = 0;
			Music.GetComponent<AudioSource>().volume = 0;
			Button.GetComponent<OnMouseDownJump>().enabled = false;
			Player.GetComponent<Platformer>().enabled = false;
			MyScoreCounter.GetComponent<ScoreCounter>().enabled = false;
			Time.timeScale = 0;
			Time.fixedDeltaTime = 0.02F * Time.timeScale;
		}
		}


		}
	}
