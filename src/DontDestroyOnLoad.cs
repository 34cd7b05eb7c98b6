/*
 * Sets the attached Light's intensity from PlayerPrefs key "L", which OnMouseSoundOff1 writes, or
 * to 1.59 when the key is absent.
 */
using UnityEngine;
[System.Serializable]
public class DontDestroyOnLoad : MonoBehaviour {
	// Use this for initialization
	public void Start () {
		if(!PlayerPrefs.HasKey("L"))
		{
			GetComponent<Light>().intensity = 1.59F;
		}
		else
		{
			GetComponent<Light>().intensity =  PlayerPrefs.GetFloat("L");
		}

		}
}
