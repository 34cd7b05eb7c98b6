/*
 * Pulls nearby objects toward this object's position when they are within ForceRange. Tagged
 * rigidbodies get a force, listed cloths get an external acceleration and listed particle emitters
 * get a local velocity. Update runs the pull every frame when Active is set, or else while the
 * right mouse button is held if OnMouseEvent is set. The collision and trigger handlers run the
 * same pull on contact and zero the cloth and particle values when contact ends. The editor draws
 * the range as a red wire sphere.
 */
using UnityEngine;
using System;
using System.Linq;

[System.Serializable]
[AddComponentMenu("Forces/Global/Spherical Force")]

public class SphericalForce : MonoBehaviour 
{
	/// <summary>
	/// Checked first in Update, so while it is true the mouse mode never runs.
	/// </summary>
	public bool Active = true;
	/// <summary>
	/// Only consulted when Active is false.
	/// </summary>
	public bool OnMouseEvent;
	/// <summary>
	/// Read by OnCollisionEnter and OnCollisionExit, independently of Active.
	/// </summary>
	public bool OnCollision;
	/// <summary>
	/// Read by OnTriggerStay and OnTriggerExit, independently of Active.
	/// </summary>
	public bool OnTrigger;
	
	/// <summary>
	/// Every pass looks up all objects with this tag, so objects tagged or spawned later are picked
	/// up without caching.
	/// </summary>
	public string  ObjectsTagName;
	
	public Cloth[] Cloths;
	
	public ParticleEmitter[] ParticleSystems;
	
	/// <summary>
	/// Radius of the pull; a distance exactly equal to it still counts as in range, and the gizmo
	/// uses the same radius.
	/// </summary>
	public float ForceRange = 1;
	/// <summary>
	/// Used as the force on rigidbodies, the acceleration on cloths and the velocity on particles,
	/// so one value means three different units.
	/// </summary>
	public float ForceSpeed = 1;

	public void Update ()
	{
		if (Active == true) {
			ActiveForce();
		} else if (OnMouseEvent == true) 
		{
			FunctionOnMouse ();
		}
	}
	
	public void ActiveForce()
	{
		// The search runs on every call, so its cost grows with the number of tagged objects each
		// frame.
		var gos = GameObject.FindGameObjectsWithTag(ObjectsTagName).Select( go => go.transform ).ToArray();
		for (var i = 0; i < gos.Length; i ++) {
		
			var distance = Vector3.Distance(gos[i].transform.position, transform.position);
			if (distance <= ForceRange) {
			
			// Points from the target toward this object, which makes this a pull. With this object
			// at (0,0,0) and a target at (3,0,4), distance is 5 and the direction is (-3,0,-4).
			Vector3 Direction = (transform.position - gos[i].position);
			// Normalizing drops the distance, so every target in range gets the same strength.
			// (-3,0,-4) becomes (-0.6,0,-0.8), and with ForceSpeed 2 the force is (-1.2,0,-1.6).
			Direction = Direction.normalized;
			
			// AddForce uses the default force mode and is repeated every frame, so targets keep
			// speeding up while in range.
			gos[i].GetComponent<Rigidbody>().AddForce(Direction * ForceSpeed);
			
			}
		}
		
		if (Cloths != null) {
			for (var j = 0; j < Cloths.Length; j ++) {
				var distancek = Vector3.Distance (Cloths[j].gameObject.transform.position, transform.position);
	
				if (distancek <= ForceRange) {
				Vector3 Direction2 = (transform.position - Cloths[j].gameObject.transform.position);
				Direction2 = Direction2.normalized;
				
				// Subtracting a tenth of gravity lifts the cloth slightly. With gravity
				// (0,-9.81,0) this adds (0,0.981,0) on top of the pull.
				Cloths[j].externalAcceleration = Direction2 * ForceSpeed - Physics.gravity/10;
				} else {
					// Zeroed out of range so a cloth that leaves the sphere does not keep its last
					// pull.
					Cloths[j].externalAcceleration = new Vector3(0,0,0);
				}
			}
		}
		
		if (ParticleSystems != null) {
			for (var l = 0; l < ParticleSystems.Length; l ++) {
				var distancel = Vector3.Distance (ParticleSystems[l].transform.position, transform.position);
				
				if (distancel <= ForceRange) {
				Vector3 Direction3 = (transform.position - ParticleSystems[l].transform.position);
				Direction3 = Direction3.normalized;
				
				// Sets velocity directly instead of adding to it, so the emitter's own local
				// velocity is replaced while in range.
				ParticleSystems[l].localVelocity = Direction3 * ForceSpeed;
				} else if (distancel >= ForceRange) {
				ParticleSystems[l].localVelocity = new Vector3(0,0,0);
				}
			}
		}
	}
	
	/// <summary>
	/// Button 1 is the right mouse button; holding it runs the same pull as ActiveForce. Cloths
	/// that drift out of range keep their last acceleration until the button is released.
	/// </summary>
	public void FunctionOnMouse()
	{
		//Aimantation
		if (Input.GetMouseButton (1)) {
		var gos = GameObject.FindGameObjectsWithTag(ObjectsTagName).Select( go => go.transform ).ToArray();
		for (var i = 0; i < gos.Length; i ++) {
		
			var distance = Vector3.Distance(gos[i].transform.position, transform.position);
			if (distance <= ForceRange) {
			
			Vector3 Direction = (transform.position - gos[i].position);
			Direction = Direction.normalized;
			
			gos[i].GetComponent<Rigidbody>().AddForce(Direction * ForceSpeed);
			
			}
		}
		
		if (Cloths != null) {
			for (var j = 0; j < Cloths.Length; j ++) {
				var distancek = Vector3.Distance (Cloths[j].gameObject.transform.position, transform.position);
	
				if (distancek <= ForceRange) {
				Vector3 Direction2 = (transform.position - Cloths[j].gameObject.transform.position);
				Direction2 = Direction2.normalized;
				Cloths[j].externalAcceleration = Direction2 * ForceSpeed - Physics.gravity/10;
				}
			}
		}
		} else {
			// Releasing the button zeroes every cloth whatever its distance.
			for (var jd = 0; jd < Cloths.Length; jd ++) { 
				Cloths[jd].externalAcceleration = new Vector3(0,0,0);
		}
		}
		
		if (ParticleSystems != null) {
		if (Input.GetMouseButton (1)) {
			for (var l = 0; l < ParticleSystems.Length; l ++) {
				var distancel = Vector3.Distance (ParticleSystems[l].transform.position, transform.position);
				
				if (distancel <= ForceRange) {
				Vector3 Direction3 = (transform.position - ParticleSystems[l].transform.position);
				Direction3 = Direction3.normalized;
				
				ParticleSystems[l].localVelocity = Direction3 * ForceSpeed;
				} else if (distancel >= ForceRange) {
				ParticleSystems[l].localVelocity = new Vector3(0,0,0);
				}
			}
			} else {
				// Releasing the button likewise zeroes every emitter.
				for (var lg = 0; lg < ParticleSystems.Length; lg ++) {
				
				ParticleSystems[lg].localVelocity = new Vector3(0,0,0);
				}
			}
		}
	}
	
	/// <summary>
	/// Runs one pass at the moment of contact. Rigidbodies get a single frame of force, while cloth
	/// and particle values persist until OnCollisionExit clears them.
	/// </summary>
	public void OnCollisionEnter (Collision collision) 
	{
		if (OnCollision == true) 
		{
			var gos = GameObject.FindGameObjectsWithTag(ObjectsTagName).Select( go => go.transform ).ToArray();
			for (var i = 0; i < gos.Length; i ++) {
			
				var distance = Vector3.Distance(gos[i].transform.position, transform.position);
				if (distance <= ForceRange) {
				
				Vector3 Direction = (transform.position - gos[i].position);
				Direction = Direction.normalized;
				
				gos[i].GetComponent<Rigidbody>().AddForce(Direction * ForceSpeed);
				
				}
			}
			
			
		if (Cloths != null) {
			for (var j = 0; j < Cloths.Length; j ++) {
				var distancek = Vector3.Distance (Cloths[j].gameObject.transform.position, transform.position);
	
				if (distancek <= ForceRange) {
				Vector3 Direction2 = (transform.position - Cloths[j].gameObject.transform.position);
				Direction2 = Direction2.normalized;
				
				Cloths[j].externalAcceleration = Direction2 * ForceSpeed - Physics.gravity/10;
				} else if (distancek >= ForceRange) {
					Cloths[j].externalAcceleration = new Vector3(0,0,0);
				}
			}
		}
		
		if (ParticleSystems != null) {
			for (var l = 0; l < ParticleSystems.Length; l ++) {
				var distancel = Vector3.Distance (ParticleSystems[l].transform.position, transform.position);
				
				if (distancel <= ForceRange) {
				Vector3 Direction3 = (transform.position - ParticleSystems[l].transform.position);
				Direction3 = Direction3.normalized;
				
				ParticleSystems[l].localVelocity = Direction3 * ForceSpeed;
				} else if (distancel >= ForceRange) {
				ParticleSystems[l].localVelocity = new Vector3(0,0,0);
				}
			}
		}
		}
	}
	
	public void OnCollisionExit (Collision collision)
	{
		if (OnCollision == true) {
			// Clears all emitters and cloths regardless of range, undoing what OnCollisionEnter
			// set.
			for (var i = 0; i < ParticleSystems.Length; i ++) {
			ParticleSystems[i].localVelocity = new Vector3(0,0,0);
			}
			for (var j = 0; j < Cloths.Length; j ++) {
					Cloths[j].externalAcceleration = new Vector3(0,0,0);
			}
		}
	}
	
	/// <summary>
	/// Unity calls this on every physics step while another collider stays inside the trigger, so
	/// the pull repeats for as long as it stays.
	/// </summary>
	public void OnTriggerStay (Collider other) 
	{
		if (OnTrigger == true) {
			var gos = GameObject.FindGameObjectsWithTag(ObjectsTagName).Select( go => go.transform ).ToArray();
			for (var i = 0; i < gos.Length; i ++) {
			
				var distance = Vector3.Distance(gos[i].transform.position, transform.position);
				if (distance <= ForceRange) {
				
				Vector3 Direction = (transform.position - gos[i].position);
				Direction = Direction.normalized;
				
				gos[i].GetComponent<Rigidbody>().AddForce(Direction * ForceSpeed);
				
				}
			}
			
			if (Cloths != null) {
			for (var j = 0; j < Cloths.Length; j ++) {
				var distancek = Vector3.Distance (Cloths[j].gameObject.transform.position, transform.position);
	
				if (distancek <= ForceRange) {
				Vector3 Direction2 = (transform.position - Cloths[j].gameObject.transform.position);
				Direction2 = Direction2.normalized;
				
				Cloths[j].externalAcceleration = Direction2 * ForceSpeed - Physics.gravity/10;
				} else {
					Cloths[j].externalAcceleration = new Vector3(0,0,0);
				}
			}
		}
		
		if (ParticleSystems != null) {
			for (var l = 0; l < ParticleSystems.Length; l ++) {
				var distancel = Vector3.Distance (ParticleSystems[l].transform.position, transform.position);
				
				if (distancel <= ForceRange) {
				Vector3 Direction3 = (transform.position - ParticleSystems[l].transform.position);
				Direction3 = Direction3.normalized;
				
				ParticleSystems[l].localVelocity = Direction3 * ForceSpeed;
				} else if (distancel >= ForceRange) {
				ParticleSystems[l].localVelocity = new Vector3(0,0,0);
				}
			}
		}
		}
	}
	
	public void OnTriggerExit (Collider other) 
	{
		if (OnTrigger == true) {
			// Clears all emitters and cloths once the collider leaves the trigger.
			for (var i = 0; i < ParticleSystems.Length; i ++) {
			ParticleSystems[i].localVelocity = new Vector3(0,0,0);
			}
			for (var j = 0; j < Cloths.Length; j ++) {
					Cloths[j].externalAcceleration = new Vector3(0,0,0);
			}
		}
	}
	
	public void OnDrawGizmosSelected () 
	{
		Gizmos.color = Color.red;
		// Shows the ForceRange radius around this object while it is selected in the editor.
		Gizmos.DrawWireSphere (transform.position, ForceRange);
	}
}
