/*
 * Keeps the settings button's OnMouseSettings handler disabled while this object is enabled and
 * re-enables it on disable.
 */
using UnityEngine;
[System.Serializable]
public class OnEnableDontClose : MonoBehaviour {
	public GameObject SettingButton;
	
	public void OnEnable () {
		SettingButton.GetComponent<OnMouseSettings>().enabled = false;	
		}
public void OnDisable () {
		SettingButton.GetComponent<OnMouseSettings>().enabled = true;	
		}
}
