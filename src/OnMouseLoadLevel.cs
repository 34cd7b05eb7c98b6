/*
 * On click, while enabled, loads the scene named LevelToLoad.
 */
using UnityEngine;
[System.Serializable]
public class OnMouseLoadLevel : MonoBehaviour {
	public string LevelToLoad;
	public void OnMouseDown () {
		if ( enabled == false )
		return;
		
		Application.LoadLevel(LevelToLoad);
		}
	}
