/*
 * Cycles the material's main texture through frames at framesPerSecond, looping back to the first
 * frame.
 */
using UnityEngine;
[System.Serializable]
public class LoopImage : MonoBehaviour {
	public Texture[] frames;
	public int framesPerSecond = 10;
	
	// Update is called once per frame
	public void Update () {
		// With 10 fps and 4 frames, time 2.35 s gives 23, and 23 % 4 selects frame 3.
		int index = (int)(Time.time * framesPerSecond) % frames.Length;
		GetComponent<Renderer>().material.mainTexture = frames[index];
		}
}
