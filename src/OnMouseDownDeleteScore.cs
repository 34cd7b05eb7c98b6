/*
 * On click, zeroes ScoreCounter's HighScore and score, rewrites both text meshes and swaps
 * ObjToActive and ObjToDeActive.
 */
using UnityEngine;
[System.Serializable]
public class OnMouseDownDeleteScore : MonoBehaviour {
	public TextMesh scoreText;
	public GameObject HighScoreText;
	public GameObject ObjToActive;
	public GameObject ObjToDeActive;
	public GameObject ScoreCounterObj;
	public void OnMouseDown () {
		ScoreCounterObj.GetComponent<ScoreCounter>().HighScore = 0;
		ScoreCounterObj.GetComponent<ScoreCounter>().score = 0;
		// Both labels are built from score, which is already 0 here, so they read "HIGHSCORE : 0"
		// and "SCORE:0".
		HighScoreText.GetComponent<TextMesh>().text = "HIGHSCORE : " + ScoreCounterObj.GetComponent<ScoreCounter>().score;
		scoreText.text = "SCORE:" + ScoreCounterObj.GetComponent<ScoreCounter>().score;
		ObjToActive.SetActive(true);
		ObjToDeActive.SetActive(false);		
		}
	}
