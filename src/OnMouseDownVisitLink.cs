using UnityEngine;
[System.Serializable]
public class OnMouseDownVisitLink : MonoBehaviour {
	// Use this for initialization
	public void Start () {
		Application.OpenURL("https://play.google.com/store/apps/details?id=com.example.app");
		}
}
