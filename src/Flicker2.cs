/*
 * Shows HighScoreSign three seconds after Start, which runs as a coroutine.
 */
using UnityEngine;
using System.Collections;
[System.Serializable]
public class Flicker2 : MonoBehaviour {

	public GameObject HighScoreSign;

	// Use this for initialization
	public IEnumerator Start () {
		yield return new WaitForSeconds(3);
		HighScoreSign.SetActive(true);
	}
}
