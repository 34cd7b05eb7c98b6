/*
 * On alternate clicks, switches MyLight between intensity 0 and 1.59 while swapping the two signs,
 * saving each intensity under PlayerPrefs key "L", which DontDestroyOnLoad reads at start to
 * restore the light.
 */
using UnityEngine;
[System.Serializable]
public class OnMouseSoundOff1 : MonoBehaviour {
	public int count;
	public GameObject SoundOnSign;
	public GameObject SoundOffSign;
	public GameObject MyLight;
	public void OnMouseDown () {
		count++;
		if (count == 1 ) {	
			SoundOnSign.SetActive(false);
			SoundOffSign.SetActive(true);
			MyLight.GetComponent<Light>().intensity = 0;
			// Saving right after each change keeps the stored value equal to the light's current
			// intensity.
			PlayerPrefs.SetFloat("L", MyLight.GetComponent<Light>().intensity);
			}
		if (count == 2 ) {	
			SoundOnSign.SetActive(true);
			SoundOffSign.SetActive(false);
			MyLight.GetComponent<Light>().intensity = 1.59F;
			PlayerPrefs.SetFloat("L", MyLight.GetComponent<Light>().intensity);
			count=0;
			}
		}
	}
