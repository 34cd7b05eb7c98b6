using UnityEngine;
/// <summary>
/// Teleports Player to wherever a left click hits a collider that has a rigidbody.
/// </summary>
[System.Serializable]
public class Controller : MonoBehaviour {
	//reference
	public float pokeForce;
	public Transform Player;

	
	public void Update(){
		//only on left mouse click
		if (Input.GetMouseButtonDown(0))
		{ 
			//to hold object hit info
			var hit  = new RaycastHit();
			//send ray from camera into 3d space, specific point and get obj hit info
			var ray = Camera.main.ScreenPointToRay(Input.mousePosition);
			if(Physics.Raycast(ray, out hit))
			{
			//if rigid body ( usually do not check for non physics stuffs_)
				if (hit.rigidbody != null){
					Player.transform.position = hit.point;
				}
			}
		}
	}
}
