using UnityEngine;
[System.Serializable]
public class Rotate : MonoBehaviour {
	public float X;
	public float Y;
	public float Z;
	
	// Update is called once per frame
	public void Update () {
		transform.Rotate(Time.deltaTime *X,Time.deltaTime *Y,Time.deltaTime *Z);
		}
	}
