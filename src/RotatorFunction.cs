using UnityEngine;
[System.Serializable]
public class RotatorFunction : MonoBehaviour {
	public float X;
	public float Y;
	public float Z;

	
	// Use this for initialization
	public void Start () {
		}
	
	// Update is called once per frame
	public void Update () {

		transform.Rotate(Time.deltaTime *X,Time.deltaTime *Y,Time.deltaTime *Z);
		}
	/// <summary>
	/// Logs the force that broke a joint on this object.
	/// </summary>
	public void OnJointBreak(float breakForce)
	{
		Debug.Log("Joint Broke!, force: " + breakForce);
		}
	}
