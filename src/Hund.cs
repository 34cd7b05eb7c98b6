using UnityEngine;
[System.Serializable]
public class Hund : MonoBehaviour {
	public Transform target;
	public GameObject Player;
	public string RunAnim;
	public AudioClip EatSound;
	public AudioClip AttackedSound;
	public GameObject TalkerAttacked;
	public float speed = 0.0f;
	public float MoveSpeed = 4;
	public float MaxDist = 10;
	public GameObject CameraObj;
	public string CamAnimNam;
	public int HeartDamage;

	/// <summary>
	/// Both fields are taken from the object tagged Player, so any Inspector values are replaced at
	/// start.
	/// </summary>
	public void Start () {
		Player = GameObject.FindWithTag ("Player");
		target = GameObject.FindWithTag("Player").transform;
		}
	// Update is called once per frame
	public void Update () {
		// Beyond MaxDist the chaser stands still.
		if (Vector3.Distance(transform.position, target.position) > MaxDist){
			return;
			}
		else{
			Vector3 vectorToTarget = target.position- transform.position; // calculate a vector towards the target
			// speed is the turn rate in radians per second; at the default 0 the heading never
			// changes, but forward motion still happens.
			float step = speed * Time.deltaTime;
			Vector3 newDirection = Vector3.RotateTowards(transform.forward, vectorToTarget,step, 0.0f); // find the vector pointing from our position to the target
			Debug.DrawRay(transform.position, newDirection, Color.red); // draw a debug line showing where the object is headed
			transform.rotation = Quaternion.LookRotation(newDirection); // choose the direction the object is headed in
			// Moves MoveSpeed units per second along the current heading, e.g. 4 units per second.
			transform.position += transform.forward * MoveSpeed * Time.deltaTime;
					}
		}
	/// <summary>
	/// Draws the MaxDist chase radius in the editor.
	/// </summary>
	public void OnDrawGizmosSelected()
	{
		Gizmos.color = Color.green;
		Gizmos.DrawWireSphere(transform.position,MaxDist);
		}
	}
