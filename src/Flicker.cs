/*
 * Blinks the assigned high-score sign off and on every 0.2 seconds once the object starts, leaving
 * it hidden at the end.
 */
using System.Collections;
using UnityEngine;

public class Flicker : MonoBehaviour
{
    public GameObject HighScoreSign;

    /// <summary>
    /// Returning IEnumerator makes Unity run Start as a coroutine; nine 0.2-second waits make the
    /// blinking last about 1.8 seconds.
    /// </summary>
    public IEnumerator Start()
    {
        yield return new WaitForSeconds(.2f);
        HighScoreSign.SetActive(false);
        yield return new WaitForSeconds(.2f);
        HighScoreSign.SetActive(true);
        yield return new WaitForSeconds(.2f);
        HighScoreSign.SetActive(false);
        yield return new WaitForSeconds(.2f);
        HighScoreSign.SetActive(true);
        yield return new WaitForSeconds(.2f);
        HighScoreSign.SetActive(false);
        yield return new WaitForSeconds(.2f);
        HighScoreSign.SetActive(true);
        yield return new WaitForSeconds(.2f);
        HighScoreSign.SetActive(false);
        yield return new WaitForSeconds(.2f);
        HighScoreSign.SetActive(true);
        yield return new WaitForSeconds(.2f);
        // The last toggle hides the sign, so it stays inactive afterward.
        HighScoreSign.SetActive(false);
    }
}
