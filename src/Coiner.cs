/*
 * When an object tagged Player enters this 2D trigger, plays the attached AudioSource at
 * SoundVolume with a random pitch between PitchMin and PitchMax, then 0.1 seconds later makes the
 * Rigidbody2D non-kinematic so physics moves it.
 */
using UnityEngine;
using System.Collections;
[System.Serializable]
public class Coiner : MonoBehaviour {
	public float SoundVolume = 1;
	public float PitchMin;
	public float PitchMax;

	 public IEnumerator OnTriggerEnter2D (Collider2D other )
    {
        if (other.gameObject.tag == "Player")
        {			
			AudioSource audio = GetComponent<AudioSource>();
			audio.volume = SoundVolume;
			audio.Play(1000);
			audio.pitch = Random.Range(PitchMin, PitchMax);
				yield return new WaitForSeconds(0.1F);
			GetComponent<Rigidbody2D>().isKinematic = false;
		}
    }
}
