/*
 * Each frame eases the renderer's material color toward colorEnd and starts a Wait coroutine that
 * activates MyScreen two seconds later.
 */
using UnityEngine;
using System.Collections;
[System.Serializable]
public class FadeToColor : MonoBehaviour {
	public GameObject MyScreen;
	public Color colorEnd;
	public float Duration = 0.1f;
	
	// Update is called once per frame
	public void Update () {
		// Lerping from the current color closes a fixed fraction each frame: with Duration 0.1, a
		// gap of 1.0 shrinks to 0.9, then 0.81.
		GetComponent<Renderer>().material.color = Color.Lerp(GetComponent<Renderer>().material.color,colorEnd, Duration);
	StartCoroutine(Wait());}

	public IEnumerator Wait()
	{
		yield return new WaitForSeconds(2);
		MyScreen.SetActive(true);
		}
}
