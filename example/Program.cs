// Plays the host's part on the stand-in: builds the runner scene from the project's own components,
// wired as their fields expect, and plays one run by sending what a player's taps and the physics would.
using System;
using System.Linq;
using UnityEngine;

// Tagging the camera "MainCamera" is what lets Camera.main find it, because that lookup goes by
// tag among active scene objects.
var camera = new GameObject("Main Camera", typeof(Camera)) { tag = "MainCamera" };

// Physics2D.Raycast only sees active BoxCollider2D objects, so this box is the floor for any 2D
// cast; 40 wide by 1 high centred at y = -1.5, its top face lies at y = -1.0.
var ground = new GameObject("Ground", typeof(BoxCollider2D)) { tag = "Ground" };
ground.transform.position = new Vector3(0, -1.5f, 0);
ground.GetComponent<BoxCollider2D>().size = new Vector2(40, 1);

var music = new GameObject("Music", typeof(AudioSource));
var speeder = new GameObject("Speeder", typeof(AddSpeed)) { tag = "Speeder" };
speeder.GetComponent<AddSpeed>().NewSpeed = 5;

var scoreText = new GameObject("ScoreText", typeof(TextMesh)).GetComponent<TextMesh>();
var highScoreText = new GameObject("HighScoreText", typeof(TextMesh));
var newHighScoreSign = new GameObject("NewHighScoreSign");
newHighScoreSign.SetActive(false);
// All three components share one object, so GetComponent<AudioSource>() on the counter later
// returns this source.
var scoreCounter = new GameObject("ScoreCounter", typeof(ScoreCounter), typeof(SaveScore), typeof(AudioSource)).GetComponent<ScoreCounter>();
scoreCounter.GetComponent<SaveScore>().ScoreCounterObj = scoreCounter.gameObject;
scoreCounter.scoreText = scoreText;
scoreCounter.HighScoreText = highScoreText;
scoreCounter.NewHighScoreSign = newHighScoreSign;
scoreCounter.FireClip = new AudioClip { name = "fire" };
scoreCounter.CoinClip = new AudioClip { name = "coin" };
scoreCounter.GameMusicObj = music;
scoreCounter.Speeder = speeder;
scoreCounter.enabled = false;

// A prefab is kept out of the scene, so this wreck gets no frames and FindWithTag("Finish") can
// only ever find a clone of it.
var wreck = Engine.Prefab("PlayerDestroyed");
wreck.tag = "Finish";
var player = new GameObject("Player", typeof(Platformer), typeof(Rigidbody2D), typeof(AudioSource), typeof(Renderer), typeof(BoxCollider2D)) { tag = "Player" };
var platformer = player.GetComponent<Platformer>();
platformer.frames = new[] { new Texture { name = "run0" }, new Texture { name = "run1" }, new Texture { name = "run2" } };
platformer.Jumpframe = new Texture { name = "jump" };
// From a player at the origin this point is y = -0.6, just below its own default 1-unit box
// (bottom at -0.5); going 0.5 further down reaches y = -1.1, past the ground's top at -1.0.
platformer.RayOffset = new Vector2(0, -0.6f);
platformer.RayDistance = 0.5f;
platformer.FootstepsAudio = new AudioClip { name = "footsteps" };
platformer.JumpAudio = new AudioClip { name = "jump" };
platformer.DestroyedPrefab = wreck;
// Deactivating stops the player's coroutines, calls OnDisable on its enabled behaviours, and hides
// it from Step, FindWithTag and SendMessage until it is shown again.
player.SetActive(false);
var firstPlayer = new GameObject("FirstPlayer");
var startScreen = new GameObject("StartScreen");

var jumpButton = new GameObject("JumpButton", typeof(OnMouseDownJump)).GetComponent<OnMouseDownJump>();
// AngleAxis(90, forward) gives the quaternion (0, 0, 0.71, 0.71), which turns +x onto +y.
jumpButton.transform.rotation = Quaternion.AngleAxis(90, Vector3.forward);
jumpButton.Player = player;
jumpButton.thrust = 300;
platformer.Button = jumpButton.gameObject;

var pauseSign = new GameObject("PauseSign", typeof(Flicker1));
pauseSign.GetComponent<Flicker1>().PauseSign = new GameObject("PauseText");
// Like the player, the sign starts hidden, so messages sent to it do nothing until something
// activates it.
pauseSign.SetActive(false);
var pause = new GameObject("PauseButton", typeof(OnMousePause)).GetComponent<OnMousePause>();
pause.PauseSign = pauseSign;
pause.Player = player;
pause.Music = music;
pause.Button = jumpButton.gameObject;
pause.MyScoreCounter = scoreCounter.gameObject;
platformer.PauseButton = pause.gameObject;

var instructions = new GameObject("Instructions", typeof(InstructionsScript), typeof(Animation), typeof(AudioSource)).GetComponent<InstructionsScript>();
var settingsPanel = new GameObject("SettingsPanel");
settingsPanel.SetActive(false);
var settings = new GameObject("SettingsButton", typeof(OnMouseSettings)).GetComponent<OnMouseSettings>();
settings.SettingsObj = settingsPanel;
settings.ScoreObj = new GameObject("ScorePanel");
settings.PauseButton = pause.gameObject;
settings.PauseScreen = pauseSign;
settings.Player = player;
settings.Music = music;
settings.Button = jumpButton.gameObject;
settings.MyScoreCounter = scoreCounter.gameObject;
settings.Instruction = instructions.gameObject;
instructions.SettingButton = settings.gameObject;

// Instantiate copies the tag and every field, and names the copy "...(Clone)", so tags set on
// these prefabs carry over to each spawned copy.
var obstacle = Engine.Prefab("Obstacle", typeof(MoveForward), typeof(DestroyAfterSeconts), typeof(BoxCollider2D));
obstacle.tag = "Obstacle";
var coin = Engine.Prefab("Coin", typeof(Coiner), typeof(AudioSource), typeof(Rigidbody2D), typeof(MoveForward), typeof(BoxCollider2D));
coin.tag = "Coin";
coin.GetComponent<Rigidbody2D>().isKinematic = true;
var fire = Engine.Prefab("Fire", typeof(MoveForward), typeof(BoxCollider2D));
fire.tag = "Fire";
var generator = new GameObject("ObstaclesGenerator", typeof(ObstaclesGenerator)).GetComponent<ObstaclesGenerator>();
generator.transform.position = new Vector3(10, 0, 0);
generator.dropObject = new[] { obstacle, coin, fire };
// Random.Range on floats includes both ends, so each pick lies in 0.3 to 0.6 inclusive.
generator.FrequencyMin = 0.3f;
generator.FrequencyMax = 0.6f;
// An inactive generator gets no Start or Update from Engine.Step until something activates it.
generator.gameObject.SetActive(false);

var start = new GameObject("StartButton", typeof(OnStartScene), typeof(StartSettings)).GetComponent<OnStartScene>();
start.player = player;
start.FirstPlayer = firstPlayer;
start.StartScreen = startScreen;
start.ObstaclesGen = generator.gameObject;
start.MyScoreCounter = scoreCounter.gameObject;
start.pauseButton = pause.gameObject;
start.Music = music;
start.Instruction = instructions.gameObject;
instructions.MainButton = start.gameObject;

var dog = new GameObject("Dog", typeof(Hund));
dog.transform.position = new Vector3(-8, 0, 0);
var hund = dog.GetComponent<Hund>();
hund.speed = 100;
hund.enabled = false;
// The dog is already live, so the new component gets OnEnable at once if it defines one, and its
// Start runs on the next Step.
dog.AddComponent<ActiveAfterMinutes>();

// This first frame runs Start on every enabled behaviour of an active object, so those Starts
// happen before the tap below; Time.time becomes 0.02.
Engine.Step();
// SendMessage calls OnMouseDown on each MonoBehaviour of the object that defines it, here possibly
// both OnStartScene and StartSettings; one that returns IEnumerator runs as a coroutine.
start.gameObject.SendMessage("OnMouseDown");
// Run(1) steps Math.Round(1 / 0.02) = 50 frames, each moving time by 0.02 × timeScale.
Engine.Run(1);
// Only active scene objects are searched, so the prefabs themselves are never listed, only their
// clones.
var spawned = new[] { "Obstacle", "Coin", "Fire" }.SelectMany(GameObject.FindGameObjectsWithTag).OrderBy(go => go.transform.position.x);
Console.WriteLine($"1. start tapped: player shown {player.activeSelf}, start screen shown {startScreen.activeSelf}, pause button on {pause.enabled}; after 1 s, spawned: "
	+ string.Join(", ", spawned.Select(go => $"{go.tag} at x={go.transform.position.x:0.00}")));

// The message is delivered directly, with no physics involved; SendMessage does nothing while the
// player is inactive, so this step only has an effect if the start tap showed it.
player.SendMessage("OnCollisionEnter2D", new Collision2D(ground));
var playerAudio = player.GetComponent<AudioSource>();
Console.Write($"2. landed: clip {playerAudio.clip.name}, loop {playerAudio.loop}; ");
// One frame lets Update run, so the button state and frame printed next reflect the landing.
Engine.Step();
Console.Write($"jump button on {jumpButton.enabled}, frame {player.GetComponent<Renderer>().material.mainTexture.name}; ");
jumpButton.gameObject.SendMessage("OnMouseDown");
player.SendMessage("OnCollisionExit2D", new Collision2D(ground));
Console.WriteLine($"jump tapped: velocity {player.GetComponent<Rigidbody2D>().velocity}; left the ground: clip {playerAudio.clip.name}, loop {playerAudio.loop}");

// The clone placed at x = 1 joins the scene and stays there after this message.
// GetComponent<Collider2D>() returns its BoxCollider2D, because the lookup matches subclasses.
scoreCounter.gameObject.SendMessage("OnTriggerExit2D", GameObject.Instantiate(obstacle, Vector3.right, Quaternion.identity).GetComponent<Collider2D>());
Console.Write($"3. obstacle passed: {scoreText.text}, NewSpeed {speeder.GetComponent<AddSpeed>().NewSpeed}, music pitch {music.GetComponent<AudioSource>().pitch}; ");
scoreCounter.gameObject.SendMessage("OnTriggerEnter2D", GameObject.Instantiate(coin, Vector3.right, Quaternion.identity).GetComponent<Collider2D>());
Engine.Step();
Console.Write($"coin: {scoreText.text}, clip {scoreCounter.GetComponent<AudioSource>().clip.name}, {highScoreText.GetComponent<TextMesh>().text}, new-high-score sign {newHighScoreSign.activeSelf}; ");
scoreCounter.gameObject.SendMessage("OnTriggerEnter2D", GameObject.Instantiate(fire, Vector3.right, Quaternion.identity).GetComponent<Collider2D>());
Engine.Step();
Console.WriteLine($"fire: {scoreText.text}, clip {scoreCounter.GetComponent<AudioSource>().clip.name}, {highScoreText.GetComponent<TextMesh>().text}");

pause.gameObject.SendMessage("OnMouseDown");
// FindWithTag returns the first active object in scene order, which may be a generator clone or
// the one made above.
var moving = GameObject.FindWithTag("Obstacle").transform;
float before = moving.position.x;
// Step scales each frame by timeScale, so if the pause set it to 0, time stands still for these 50
// frames and no WaitForSeconds ends.
Engine.Run(1);
Console.Write($"4. paused: timeScale {Time.timeScale}, fixedDeltaTime {Time.fixedDeltaTime}, sign {pauseSign.activeSelf}, jump {jumpButton.enabled}, "
	+ $"Platformer {platformer.enabled}, ScoreCounter {scoreCounter.enabled}; 1 s later {moving.tag} moved {moving.position.x - before:0.00}; ");
pause.gameObject.SendMessage("OnMouseDown");
Console.WriteLine($"resumed: timeScale {Time.timeScale}, fixedDeltaTime {Time.fixedDeltaTime}, sign {pauseSign.activeSelf}, Platformer {platformer.enabled}");

settings.gameObject.SendMessage("OnMouseDown");
Console.Write($"5. settings open: panel {settingsPanel.activeSelf}, score panel {settings.ScoreObj.activeSelf}, pause button on {pause.enabled}, "
	+ $"instructions on {instructions.enabled}, timeScale {Time.timeScale}; ");
settings.gameObject.SendMessage("OnMouseDown");
Console.WriteLine($"closed: panel {settingsPanel.activeSelf}, score panel {settings.ScoreObj.activeSelf}, pause button on {pause.enabled}, timeScale {Time.timeScale}");

// The distance is taken before the loop so the line below can print it next to the one after the
// chase.
float distance = Vector3.Distance(dog.transform.position, player.transform.position);
// Each Step adds 0.02 × timeScale, so this loop only ends while timeScale is above zero.
while (Time.time < 5.5f)
	Engine.Step();
Console.WriteLine($"6. at {Time.time:0.00} s: dog chasing {hund.enabled}, distance to the player {distance:0.00} -> {Vector3.Distance(dog.transform.position, player.transform.position):0.00}");

player.SendMessage("OnCollisionEnter2D", new Collision2D(GameObject.FindWithTag("Obstacle")));
// Objects passed to Destroy leave the scene only at the end of a Step, so this frame must run
// before FindWithTag("Player") below can return null.
Engine.Step();
pause.gameObject.SendMessage("OnMouseDown");
Console.WriteLine($"7. hit an obstacle: player in the scene {GameObject.FindWithTag("Player") != null}, wreck at {GameObject.FindWithTag("Finish")?.transform.position}, "
	+ $"pause button on {pause.enabled}, tapped: timeScale {Time.timeScale}");
// The top-level statements return this value as the process exit code.
return 0;
