using UnityEngine;
[System.Serializable]
public class OnMouseDownVisitLink : MonoBehaviour {
	// Opens the store page when the object is clicked or tapped.
	public void OnMouseDown () {
		Application.OpenURL("https://play.google.com/store/apps/details?id=com.example.app");
		}
}
