/*
 * At start, flashes MyScreen off, on, off and on again in 0.02-second steps, leaving it active,
 * while each frame eases MyScreen's material color toward colorEnd.
 */
using UnityEngine;
using System.Collections;
[System.Serializable]
public class FakeLoad : MonoBehaviour {
	public Color colorEnd;
	public float Duration = 0.1f;
	public GameObject MyScreen;

	public IEnumerator Start () {
		MyScreen.SetActive(false);
		yield return new WaitForSeconds(0.02F);
		MyScreen.SetActive(true);
		yield return new WaitForSeconds(0.02F);
		MyScreen.SetActive(false);
		yield return new WaitForSeconds(0.02F);
		MyScreen.SetActive(true);
				}
	
	// Update is called once per frame
	public void Update () {
		// Duration is the fraction of the remaining difference closed per frame, so 0.1 leaves 90%
		// of the gap after one frame.
		MyScreen.GetComponent<Renderer>().material.color = Color.Lerp(MyScreen.GetComponent<Renderer>().material.color,colorEnd, Duration);
		
		}
}
