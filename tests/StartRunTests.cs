/*
 * Sets up an OnStartScene button with every object it switches, then checks that the pause button
 * stays off each frame before the tap. It then taps once to confirm the run starts and taps again
 * to confirm nothing changes.
 */
using UnityEngine;
using Xunit;

// The scripts share the engine's static state (scene, time, prefs), so tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

public class StartRunTests
{
	/// <summary>
	/// xUnit builds a new instance for every fact, so each test starts from a reset engine.
	/// </summary>
	public StartRunTests() => Engine.Reset();

	[Fact]
	public void TapOnStartShowsThePlayerStartsScoringAndUnlocksPauseOnce()
	{
		var player = new GameObject("Player");
		player.SetActive(false);
		var firstPlayer = new GameObject("FirstPlayer");
		var startScreen = new GameObject("StartScreen");
		var generator = new GameObject("ObstaclesGenerator");
		generator.SetActive(false);
		var scoreCounter = new GameObject("ScoreCounter", typeof(ScoreCounter)).GetComponent<ScoreCounter>();
		scoreCounter.enabled = false;
		var pause = new GameObject("PauseButton", typeof(OnMousePause)).GetComponent<OnMousePause>();
		var instruction = new GameObject("Instructions", typeof(Animation));
		var start = new GameObject("StartButton", typeof(OnStartScene)).GetComponent<OnStartScene>();
		start.player = player;
		start.FirstPlayer = firstPlayer;
		start.StartScreen = startScreen;
		start.ObstaclesGen = generator;
		start.MyScoreCounter = scoreCounter.gameObject;
		start.pauseButton = pause.gameObject;
		start.Instruction = instruction;

		// Pause is re-enabled before each of three steps, which shows it is turned off every frame
		// until the run starts, not just once.
		for (int frame = 0; frame < 3; frame++)
		{
			pause.enabled = true;
			Engine.Step();
			Assert.False(pause.enabled);
		}

		start.gameObject.SendMessage("OnMouseDown");
		Engine.Step();
		Assert.True(player.activeSelf);
		Assert.True(generator.activeSelf);
		Assert.False(firstPlayer.activeSelf);
		Assert.False(startScreen.activeSelf);
		Assert.True(scoreCounter.enabled);
		Assert.True(pause.enabled);
		Assert.True(instruction.GetComponent<Animation>().IsPlaying("FirstExit"));
		Assert.False(start.enabled);

		// With start now disabled, a repeat tap must leave the re-shown FirstPlayer alone.
		firstPlayer.SetActive(true);
		start.gameObject.SendMessage("OnMouseDown");
		Assert.True(firstPlayer.activeSelf);
	}
}
