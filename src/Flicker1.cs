/*
 * On enable, calls Flicker by name at once and then every second; Flicker hides PauseSign after
 * 0.2 seconds and shows it again 0.2 seconds later.
 */
using UnityEngine;
using System.Collections;
[System.Serializable]
public class Flicker1 : MonoBehaviour {

	public GameObject PauseSign;

	public void OnEnable () {
		InvokeRepeating("Flicker" , 0 , 1);
	}
	public IEnumerator Flicker () {
		yield return new WaitForSeconds(0.2f);
		PauseSign.SetActive(false);
		yield return new WaitForSeconds(0.2f);
		PauseSign.SetActive(true);
	}
}
