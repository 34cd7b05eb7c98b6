/*
 * On colliding with an object tagged OponentTag, detaches from its parent and hands its Rigidbody
 * over to gravity and physics.
 */
using UnityEngine;
[System.Serializable]
public class OnCollisionForce : MonoBehaviour {
	public string OponentTag;
	public void OnCollisionEnter (Collision collision ) {
		if (collision.gameObject.tag == OponentTag)
		{
			transform.parent = null;
			GetComponent<Rigidbody>().useGravity = true;
			GetComponent<Rigidbody>().isKinematic = false;
			}
	}
}
