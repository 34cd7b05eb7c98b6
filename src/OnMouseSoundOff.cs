/*
 * Toggles global audio on alternate clicks: the first sets AudioListener.volume to 0 and shows
 * SoundOffSign, the second restores volume 1 and SoundOnSign and resets count to 0.
 */
using UnityEngine;
[System.Serializable]
public class OnMouseSoundOff : MonoBehaviour {
	public int count;
	public GameObject SoundOnSign;
	public GameObject SoundOffSign;
	
	
	public void OnMouseDown () {
		count++;
		if (count == 1 ) {	
			SoundOnSign.SetActive(false);
			SoundOffSign.SetActive(true);
			AudioListener.volume = 0;
			}
		if (count == 2 ) {	
			SoundOnSign.SetActive(true);
			SoundOffSign.SetActive(false);
			AudioListener.volume = 1;
			count=0;
			}
		}
	}
