using UnityEngine;
[System.Serializable]
public class MoveForward : MonoBehaviour {
	public GameObject Speeder;
	public float Speed = 5f;
	// Use this for initialization
	public void Start () {
		// Needs an object tagged "Speeder" that has an AddSpeed component.
		Speeder = GameObject.FindGameObjectWithTag("Speeder");
		}
	
	// Update is called once per frame
	public void Update () {
		var newSpeed = Speeder.GetComponent<AddSpeed>().NewSpeed;
		// Moves 0.98 × NewSpeed units per second, e.g. 4.9 when NewSpeed is 5.
		transform.Translate(-0.98f * Time.deltaTime * newSpeed, 0, 0);
		}
}
