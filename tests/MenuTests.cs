/*
 * Taps menu and pause buttons with OnMouseDown messages and checks what each one freezes, shows,
 * hides and locks. The fields build a shared run: a hidden player with sound and a Platformer,
 * music, the jump button and a score counter. The constructor wires that run into the pause
 * button, and Settings wires it into a settings button, so AssertFrozen can check the whole run in
 * one call. Other tests cover blinking signs, the instruction and first-pause panels, the sound
 * and light toggles, button sounds, level loading and the store link.
 */
using UnityEngine;
using Xunit;

public class MenuTests : SceneTest
{
	readonly GameObject player = Hidden("Player");
	readonly AudioSource music = Make<AudioSource>();
	readonly OnMouseDownJump jump = Make<OnMouseDownJump>();
	readonly ScoreCounter counter = Make<ScoreCounter>();
	readonly OnMousePause pause = Make<OnMousePause>();

	public MenuTests()
	{
		player.AddComponent<AudioSource>();
		player.AddComponent<Platformer>();
		jump.Player = player;
		pause.PauseSign = Hidden("PauseSign");
		pause.Player = player;
		pause.Music = music.gameObject;
		pause.Button = jump.gameObject;
		pause.MyScoreCounter = counter.gameObject;
	}

	/// <summary>
	/// Checks every part of the run in one state, so pause and settings are held to the same list;
	/// in the running state the fixed step is 0.02.
	/// </summary>
	void AssertFrozen(bool frozen)
	{
		Assert.Equal(frozen ? 0 : 1, player.GetComponent<AudioSource>().volume);
		Assert.Equal(frozen ? 0 : 1, music.volume);
		Assert.Equal(!frozen, jump.enabled);
		Assert.Equal(!frozen, player.GetComponent<Platformer>().enabled);
		Assert.Equal(!frozen, counter.enabled);
		Assert.Equal(frozen ? 0 : 1, Time.timeScale);
		Assert.Equal(frozen ? 0 : 0.02f, Time.fixedDeltaTime);
	}

	[Fact]
	public void PauseFreezesTheRunAndItsTimersAndTheSecondTapResumes()
	{
		// The Flicker2 sign starts hidden and appears only after its timer runs; five paused
		// seconds must not advance that timer, but three running seconds after resuming must.
		var timer = Make<Flicker2>();
		timer.HighScoreSign = Hidden("Sign");
		Engine.Step();
		Tap(pause);
		Assert.True(pause.PauseSign.activeSelf);
		AssertFrozen(true);
		Engine.Run(5);
		Assert.False(timer.HighScoreSign.activeSelf);
		Tap(pause);
		Assert.False(pause.PauseSign.activeSelf);
		AssertFrozen(false);
		Engine.Run(3);
		Assert.True(timer.HighScoreSign.activeSelf);

		// A disabled pause button ignores taps: the sign stays hidden and the run keeps going.
		pause.enabled = false;
		Tap(pause);
		Assert.False(pause.PauseSign.activeSelf);
		AssertFrozen(false);
	}

	[Fact]
	public void PauseSignBlinksWhileShown()
	{
		// Checked at 0.3, 0.5, 1.3 and 1.5 s of total time, the sign must read off, on, off, on.
		var blink = Make<Flicker1>();
		blink.PauseSign = new GameObject("PauseText");
		Engine.Run(0.3f);
		Assert.False(blink.PauseSign.activeSelf);
		Engine.Run(0.2f);
		Assert.True(blink.PauseSign.activeSelf);
		Engine.Run(0.8f);
		Assert.False(blink.PauseSign.activeSelf);
		Engine.Run(0.2f);
		Assert.True(blink.PauseSign.activeSelf);
	}

	[Fact]
	public void FirstPausePanelOpensAndClosesLockingTheInstructionsButton()
	{
		// Each tap toggles the panel: it shows, score and buttons hide and the instructions button
		// is locked, then everything returns.
		var panel = Make<OnFirstPause>();
		panel.ObjToActive = Hidden("Panel");
		panel.ObjToDeActive1 = new GameObject("Score");
		panel.ObjToDeActive2 = new GameObject("Buttons");
		panel.InstructionsButton = Make<OnMouseSettings>().gameObject;
		Tap(panel);
		Assert.True(panel.ObjToActive.activeSelf);
		Assert.False(panel.ObjToDeActive1.activeSelf);
		Assert.False(panel.ObjToDeActive2.activeSelf);
		Assert.False(panel.InstructionsButton.GetComponent<OnMouseSettings>().enabled);
		Tap(panel);
		Assert.False(panel.ObjToActive.activeSelf);
		Assert.True(panel.ObjToDeActive1.activeSelf);
		Assert.True(panel.ObjToDeActive2.activeSelf);
		Assert.True(panel.InstructionsButton.GetComponent<OnMouseSettings>().enabled);
	}

	/// <summary>
	/// Wires the settings button to the same run and to the pause button and sign, so that closing
	/// it can restore either the run or the pause.
	/// </summary>
	OnMouseSettings Settings()
	{
		var settings = Make<OnMouseSettings>();
		settings.SettingsObj = Hidden("Settings");
		settings.ScoreObj = new GameObject("Score");
		settings.PauseButton = pause.gameObject;
		settings.PauseScreen = pause.PauseSign;
		settings.Player = player;
		settings.Music = music.gameObject;
		settings.Button = jump.gameObject;
		settings.MyScoreCounter = counter.gameObject;
		settings.Instruction = Make<InstructionsScript>().gameObject;
		return settings;
	}

	[Fact]
	public void SettingsFreezeAndLockTheMenusThenRestoreTheRunOrThePause()
	{
		var settings = Settings();
		// Opening settings from a running game freezes the run and disables pause and
		// instructions; closing restores all of them.
		Tap(settings);
		Assert.True(settings.SettingsObj.activeSelf);
		Assert.False(settings.ScoreObj.activeSelf);
		Assert.False(settings.Instruction.GetComponent<InstructionsScript>().enabled);
		Assert.False(pause.enabled);
		AssertFrozen(true);
		Tap(settings);
		Assert.False(settings.SettingsObj.activeSelf);
		Assert.True(settings.ScoreObj.activeSelf);
		Assert.True(settings.Instruction.GetComponent<InstructionsScript>().enabled);
		Assert.True(pause.enabled);
		AssertFrozen(false);

		// If settings open while paused, the pause sign is hidden; closing them brings back the
		// pause rather than the run, with the sign shown, pause enabled and everything still
		// frozen.
		Tap(pause);
		Tap(settings);
		Assert.False(pause.PauseSign.activeSelf);
		Tap(settings);
		Assert.True(pause.PauseSign.activeSelf);
		Assert.True(pause.enabled);
		AssertFrozen(true);

		// The dialog is created hidden so that enabling it is what takes effect; while it is
		// shown, the settings button is disabled.
		var lockWhileShown = Hidden("Dialog").AddComponent<OnEnableDontClose>();
		lockWhileShown.SettingButton = settings.gameObject;
		lockWhileShown.gameObject.SetActive(true);
		Assert.False(settings.enabled);
		lockWhileShown.gameObject.SetActive(false);
		Assert.True(settings.enabled);
	}

	[Fact]
	public void InstructionsOpenAndCloseLockingStartAndSettings()
	{
		// The first tap plays In with sound and locks start and settings, and the second plays Out
		// and unlocks them; once the script is disabled, a tap changes nothing.
		var instructions = Make<InstructionsScript>(typeof(Animation), typeof(AudioSource));
		instructions.AnimationIn = "In";
		instructions.AnimationOut = "Out";
		instructions.MainButton = Make<OnStartScene>().gameObject;
		instructions.SettingButton = Make<OnMouseSettings>().gameObject;
		Tap(instructions);
		Assert.True(instructions.GetComponent<Animation>().IsPlaying("In"));
		Assert.True(instructions.GetComponent<AudioSource>().isPlaying);
		Assert.False(instructions.MainButton.GetComponent<OnStartScene>().enabled);
		Assert.False(instructions.SettingButton.GetComponent<OnMouseSettings>().enabled);
		Tap(instructions);
		Assert.True(instructions.GetComponent<Animation>().IsPlaying("Out"));
		Assert.True(instructions.MainButton.GetComponent<OnStartScene>().enabled);
		Assert.True(instructions.SettingButton.GetComponent<OnMouseSettings>().enabled);

		instructions.enabled = false;
		Tap(instructions);
		Assert.True(instructions.GetComponent<Animation>().IsPlaying("Out"));
		Assert.True(instructions.MainButton.GetComponent<OnStartScene>().enabled);
	}

	[Fact]
	public void SoundToggleMutesAndUnmutesEverything()
	{
		// AudioListener.volume is global, so this toggle mutes everything, and the two signs swap
		// with it.
		var toggle = Make<OnMouseSoundOff>();
		toggle.SoundOnSign = new GameObject("On");
		toggle.SoundOffSign = Hidden("Off");
		Tap(toggle);
		Assert.Equal(0, AudioListener.volume);
		Assert.False(toggle.SoundOnSign.activeSelf);
		Assert.True(toggle.SoundOffSign.activeSelf);
		Tap(toggle);
		Assert.Equal(1, AudioListener.volume);
		Assert.True(toggle.SoundOnSign.activeSelf);
		Assert.False(toggle.SoundOffSign.activeSelf);
	}

	[Fact]
	public void LightToggleStoresTheIntensityThatTheNextSceneApplies()
	{
		// A fresh keeper is expected to have intensity 1.59 after its first step.
		var keeper = Make<DontDestroyOnLoad>(typeof(Light));
		Engine.Step();
		Assert.Equal(1.59f, keeper.GetComponent<Light>().intensity);

		var toggle = Make<OnMouseSoundOff1>();
		toggle.SoundOnSign = new GameObject("On");
		toggle.SoundOffSign = Hidden("Off");
		toggle.MyLight = keeper.gameObject;
		// Turning the light off stores 0 under "L", and a keeper made afterwards applies that
		// stored 0 on its first step; the second tap stores and applies 1.59 again.
		Tap(toggle);
		Assert.Equal(0, keeper.GetComponent<Light>().intensity);
		Assert.Equal(0, PlayerPrefs.GetFloat("L"));
		Assert.True(toggle.SoundOffSign.activeSelf);
		var next = Make<DontDestroyOnLoad>(typeof(Light));
		Engine.Step();
		Assert.Equal(0, next.GetComponent<Light>().intensity);
		Tap(toggle);
		Assert.Equal(1.59f, keeper.GetComponent<Light>().intensity);
		Assert.Equal(1.59f, PlayerPrefs.GetFloat("L"));
		Assert.True(toggle.SoundOnSign.activeSelf);
	}

	[Fact]
	public void SoundsPlayAtStartOnTapAndWithTheButtonAnimations()
	{
		// The Pitcher plays on its first step at a random pitch between MinPitch and MaxPitch,
		// while the click sound waits for a tap; the button plays Press with sound on mouse down
		// and Release on mouse up.
		var pitcher = Make<Pitcher>(typeof(AudioSource));
		pitcher.MinPitch = 0.5f;
		pitcher.MaxPitch = 0.7f;
		var click = Make<OnClickPlaySound>(typeof(AudioSource));
		var button = Make<OnMouseAnim_Sound>(typeof(Animation), typeof(AudioSource));
		button.AnimationIn = "Press";
		button.AnimationOut = "Release";
		Engine.Step();
		Assert.True(pitcher.GetComponent<AudioSource>().isPlaying);
		Assert.InRange(pitcher.GetComponent<AudioSource>().pitch, 0.5f, 0.7f);
		Assert.False(click.GetComponent<AudioSource>().isPlaying);
		Tap(click);
		Assert.True(click.GetComponent<AudioSource>().isPlaying);
		Tap(button);
		Assert.True(button.GetComponent<Animation>().IsPlaying("Press"));
		Assert.True(button.GetComponent<AudioSource>().isPlaying);
		button.gameObject.SendMessage("OnMouseUp");
		Assert.True(button.GetComponent<Animation>().IsPlaying("Release"));
	}

	[Fact]
	public void LevelLoadsOnTapWhileEnabledAndTheStorePageOpensOnTap()
	{
		// The disabled loader ignores the tap, so no level name is recorded until it is enabled.
		var load = Make<OnMouseLoadLevel>();
		load.LevelToLoad = "Game";
		load.enabled = false;
		Tap(load);
		Assert.Null(Application.loadedLevelName);
		load.enabled = true;
		Tap(load);
		Assert.Equal("Game", Application.loadedLevelName);

		// A step alone opens nothing; only a tap opens the store page.
		var link = Make<OnMouseDownVisitLink>();
		Engine.Step();
		Assert.Null(Application.openedURL);
		Tap(link);
		Assert.StartsWith("https://play.google.com/store/apps/details?id=", Application.openedURL);
	}
}
