/*
 * Tests the start-screen scripts through the SceneTest helpers: startup timing and time reset, the
 * hover intro that unlocks the main button, the blinking fake load, and the tap-driven swap
 * buttons. Each timing is checked by stepping the engine to just before and just after the
 * expected moment.
 */
using UnityEngine;
using Xunit;

public class StartScreenTests : SceneTest
{
	[Fact]
	public void StartTimersResetTimeShowMusicAndSwapTheStartButtons()
	{
		// The time values are zeroed first, so the asserts prove that a script restored them on
		// the first step.
		Time.timeScale = 0;
		Time.fixedDeltaTime = 0;
		Make<StartSettings>();
		var music = Hidden("Music");
		Make<OnStartWaitAndPlaySound>().MusicObj = music;
		var instructions = new GameObject("Instructions") { tag = "InsStart" };
		var startButton = Hidden("StartButton");
		Make<TimeToZero>().StartButtonObj = startButton;
		Engine.Step();
		Assert.Equal(1, Time.timeScale);
		Assert.Equal(0.02f, Time.fixedDeltaTime);

		// Music is still hidden at 0.2 s and shown by 0.4 s.
		Engine.Run(0.2f);
		Assert.False(music.activeSelf);
		Engine.Run(0.2f);
		Assert.True(music.activeSelf);
		// At about 2.9 s the instructions and start button are in their first state, and 0.2 s
		// later they swap.
		Engine.Run(2.5f);
		Assert.True(instructions.activeSelf);
		Assert.False(startButton.activeSelf);
		Engine.Run(0.2f);
		Assert.False(instructions.activeSelf);
		Assert.True(startButton.activeSelf);
	}

	[Fact]
	public void HoverRevealsTheScreenFadesTheLampAndUnlocksTheMainButtonTwoSecondsLater()
	{
		var screen = Hidden("Screen");
		var lamp = Make<FadeToColor>(typeof(Renderer));
		lamp.enabled = false;
		lamp.MyScreen = Hidden("LampScreen");
		lamp.colorEnd = new Color(0, 0, 0);
		var mainButton = new GameObject("MainButton", typeof(OnMouseDownActiveDe), typeof(OnMouseLoadLevel));
		mainButton.GetComponent<OnMouseDownActiveDe>().enabled = false;
		mainButton.GetComponent<OnMouseLoadLevel>().enabled = false;
		var intro = Make<OnFirstLoad>();
		intro.ActivatedScreen = screen;
		intro.ActivatedLamb = lamp.gameObject;
		intro.MainButton = mainButton;

		// Nineteen hover frames are not enough, and three more reveal the screen, so the trigger
		// lies between the 20th and 22nd frame.
		for (int frame = 0; frame < 19; frame++)
		{
			intro.gameObject.SendMessage("OnMouseOver");
			Engine.Step();
		}
		Assert.False(screen.activeSelf);
		Assert.False(lamp.enabled);
		for (int frame = 0; frame < 3; frame++)
		{
			intro.gameObject.SendMessage("OnMouseOver");
			Engine.Step();
		}
		Assert.True(screen.activeSelf);
		Assert.True(lamp.enabled);

		// At 1.9 s the lamp has faded to black but the button is still locked. By 2.1 s both
		// button scripts are on and the lamp screen shows.
		Engine.Run(1.9f);
		Assert.False(mainButton.GetComponent<OnMouseDownActiveDe>().enabled);
		Assert.False(lamp.MyScreen.activeSelf);
		Assert.InRange(lamp.GetComponent<Renderer>().material.color.r, 0, 0.01f);
		Engine.Run(0.2f);
		Assert.True(mainButton.GetComponent<OnMouseDownActiveDe>().enabled);
		Assert.True(mainButton.GetComponent<OnMouseLoadLevel>().enabled);
		Assert.True(lamp.MyScreen.activeSelf);
	}

	[Fact]
	public void FakeLoadBlinksItsScreenAndEndsWithItShown()
	{
		var load = Make<FakeLoad>();
		load.MyScreen = new GameObject("Screen", typeof(Renderer));
		Engine.Step();
		Assert.False(load.MyScreen.activeSelf);
		Engine.Run(0.2f);
		Assert.True(load.MyScreen.activeSelf);
	}

	[Fact]
	public void ButtonsSwapTheirObjects()
	{
		var swap = Make<OnMouseDownActiveDe>();
		swap.ObjToActive = Hidden("On");
		swap.ObjToDeActive = new GameObject("Off");
		// A disabled swap component must ignore the tap, so On stays hidden.
		swap.enabled = false;
		Tap(swap);
		Assert.False(swap.ObjToActive.activeSelf);
		swap.enabled = true;
		Tap(swap);
		Assert.True(swap.ObjToActive.activeSelf);
		Assert.False(swap.ObjToDeActive.activeSelf);

		var lists = Make<Start_Function>();
		// Both is in both lists, and it ends up active, so the Active list wins.
		GameObject shown = Hidden("Shown"), hidden = new GameObject("Hidden"), both = new GameObject("Both");
		lists.Active = new[] { shown, both };
		lists.DeActive = new[] { hidden, both };
		Tap(lists);
		Assert.True(shown.activeSelf);
		Assert.False(hidden.activeSelf);
		Assert.True(both.activeSelf);
	}
}
