/*
 * Shows HighLine while the cursor is over this collider and hides it at start and when the cursor
 * leaves.
 */
using UnityEngine;
[System.Serializable]
public class OnMouseOverActive : MonoBehaviour {
	public GameObject HighLine;
	public void Start () {
		HighLine.SetActive(false);
		}
	
	public void OnMouseOver () {
		HighLine.SetActive(true);
		}
	public void OnMouseExit () {	
		HighLine.SetActive(false);
		}
}
