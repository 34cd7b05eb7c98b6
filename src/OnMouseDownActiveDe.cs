/*
 * On click, hides ObjToDeActive and shows ObjToActive, but only once this component is enabled, as
 * OnFirstLoad does.
 */
using UnityEngine;
[System.Serializable]
public class OnMouseDownActiveDe : MonoBehaviour {
	public GameObject ObjToActive;
	public GameObject ObjToDeActive;
	public void OnMouseDown () {
		if ( enabled == false )
		return;
		
		ObjToDeActive.SetActive(false);
		ObjToActive.SetActive(true);
		}
	}
