/*
 * On click, while enabled, pushes the Player's Rigidbody2D with thrust along this object's right
 * axis; rb is cached in Start, so Player must be assigned by then.
 */
using UnityEngine;
[System.Serializable]
public class OnMouseDownJump: MonoBehaviour{
	public float thrust;
	public GameObject Player;
	public Rigidbody2D rb;
	
	public void Start () {	
		rb= Player.GetComponent<Rigidbody2D>();
		}
		
	public void OnMouseDown () {
		if ( enabled == false )
		return;
		
		rb.AddRelativeForce (transform.right * thrust);
		}
	}
