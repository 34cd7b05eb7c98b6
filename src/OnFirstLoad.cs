/*
 * Adds 0.1 to Counter for every frame the cursor stays over this collider; once Counter exceeds 2,
 * each frame activates ActivatedScreen, enables ActivatedLamb's FadeToColor and starts a coroutine
 * that enables MainButton's OnMouseDownActiveDe and OnMouseLoadLevel two seconds later.
 */
using UnityEngine;
using System.Collections;
[System.Serializable]
public class OnFirstLoad : MonoBehaviour {

	public float Counter;
	public GameObject ActivatedLamb;
	public GameObject ActivatedScreen;
	public GameObject MainButton;
	// Use this for initialization
	public void Start () {
			}
	

	
	/// <summary>
	/// OnMouseOver fires every frame while hovering, so hover time rather than clicks drives
	/// Counter.
	/// </summary>
	public void OnMouseOver () {
		Counter+=0.1f;
		}
	public void Update () {
		if (Counter <=2){
					}
		else{
			ActivatedScreen.SetActive(true);
			ActivatedLamb.GetComponent<FadeToColor>().enabled = true;
		StartCoroutine(Wait());
			}


		}
	public IEnumerator Wait () {
			yield return new WaitForSeconds(2);
			MainButton.GetComponent<OnMouseDownActiveDe>().enabled = true;
			MainButton.GetComponent<OnMouseLoadLevel>().enabled = true;
	}
}
