using UnityEngine;
[System.Serializable]
public class AddSpeed : MonoBehaviour {
	public float NewSpeed;
	
	// Update is called once per frame
	public void Update () {
	
	}
}
