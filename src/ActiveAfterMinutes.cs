/*
 * When enabled while the sibling Hund component is disabled, waits five seconds, enables Hund,
 * then disables this component.
 */
using UnityEngine;
using System.Collections;
[System.Serializable]
public class ActiveAfterMinutes : MonoBehaviour {

	public void OnEnable()
	{
		if (GetComponent<Hund>().enabled == false)
		StartCoroutine(Wait());
	}
	public IEnumerator Wait()
	{
		yield return new WaitForSeconds(5);
		GetComponent<Hund>().enabled = true;
		GetComponent<ActiveAfterMinutes>().enabled = false;
		}
	}
