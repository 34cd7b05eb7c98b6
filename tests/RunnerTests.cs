/*
 * Builds a platformer with run frames, a jump frame, footstep and jump sounds and a downward
 * ground check. It adds a jump button turned 90° about z and a 10-by-1 ground box below the
 * player, then checks running, jumping, crashing, obstacle generation and a chasing dog. The first
 * two tests use this wiring directly, while the last two destroy the platformer and build their
 * own scene.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class RunnerTests : SceneTest
{
	readonly Platformer platformer;
	readonly OnMouseDownJump jump;
	readonly GameObject ground;

	public RunnerTests()
	{
		platformer = Make<Platformer>(typeof(Rigidbody2D), typeof(AudioSource), typeof(Renderer));
		platformer.tag = "Player";
		platformer.frames = Enumerable.Range(0, 4).Select(i => new Texture { name = "run" + i }).ToArray();
		platformer.Jumpframe = new Texture { name = "jump" };
		// From the origin, 0.6 down plus 0.5 further reaches y = -1.1, which is past the top of
		// the ground box at y = -1 (centre -1.5, height 1).
		platformer.RayOffset = new Vector2(0, -0.6f);
		platformer.RayDistance = 0.5f;
		platformer.FootstepsAudio = new AudioClip { name = "footsteps" };
		platformer.JumpAudio = new AudioClip { name = "jump" };
		jump = Make<OnMouseDownJump>();
		jump.transform.rotation = Quaternion.AngleAxis(90, Vector3.forward);
		jump.Player = platformer.gameObject;
		jump.thrust = 100;
		platformer.Button = jump.gameObject;
		ground = new GameObject("Ground", typeof(BoxCollider2D)) { tag = "Ground" };
		ground.transform.position = new Vector3(0, -1.5f, 0);
		ground.GetComponent<BoxCollider2D>().size = new Vector2(10, 1);
	}

	Texture Frame => platformer.GetComponent<Renderer>().material.mainTexture;

	[Fact]
	public void PlayerRunsOverGroundJumpsAndShowsTheJumpFrameInTheAir()
	{
		// Starting with the button disabled shows that the ground check is what enables it; 0.24 s
		// of running is expected to reach frame run2.
		jump.enabled = false;
		Engine.Run(0.24f);
		Assert.True(jump.enabled);
		Assert.Equal("run2", Frame.name);
		// The tap is expected to give a straight-up velocity of 2.
		Tap(jump);
		Assert.Equal(0, platformer.rb.velocity.x, 3);
		Assert.Equal(2, platformer.rb.velocity.y, 3);

		// Retagging leaves the box under the player, but it no longer counts as ground: the button
		// locks, the jump frame shows, and a tap leaves the velocity at 2.
		ground.tag = "Wall";
		Engine.Step();
		Assert.False(jump.enabled);
		Assert.Equal("jump", Frame.name);
		Tap(jump);
		Assert.Equal(2, platformer.rb.velocity.y, 3);
		ground.tag = "Ground";
		// With the box at y = -3 its top is at -2.5, below the reach of -1.1, so the button stays
		// locked.
		ground.transform.position = new Vector3(0, -3, 0);
		Engine.Step();
		Assert.False(jump.enabled);

		var audio = platformer.GetComponent<AudioSource>();
		// Landing switches to the looping footsteps clip; leaving the ground switches to the jump
		// clip without looping.
		platformer.gameObject.SendMessage("OnCollisionEnter2D", new Collision2D(ground));
		Assert.Equal("footsteps", audio.clip.name);
		Assert.True(audio.loop);
		Assert.True(audio.isPlaying);
		platformer.gameObject.SendMessage("OnCollisionExit2D", new Collision2D(ground));
		Assert.Equal("jump", audio.clip.name);
		Assert.False(audio.loop);
	}

	[Fact]
	public void HittingAnObstacleRemovesThePlayerAndLocksPause()
	{
		var pause = Make<OnMousePause>();
		platformer.PauseButton = pause.gameObject;
		platformer.DestroyedPrefab = Engine.Prefab("Wreck");
		platformer.DestroyedPrefab.tag = "Finish";
		// The wreck is expected where the player stood, at (3,1).
		platformer.transform.position = new Vector3(3, 1, 0);
		Engine.Step();

		// An Obstacle hit destroys the player, leaves the wreck in its place and disables the
		// pause button.
		platformer.gameObject.SendMessage("OnCollisionEnter2D", new Collision2D(new GameObject("Obstacle") { tag = "Obstacle" }));
		Engine.Step();
		Assert.False(pause.enabled);
		Assert.Null(GameObject.FindWithTag("Player"));
		Assert.Equal(3, GameObject.FindWithTag("Finish").transform.position.x);
		Assert.Equal(1, GameObject.FindWithTag("Finish").transform.position.y);
	}

	[Fact]
	public void GeneratorDropsPrefabsThatMoveLeftWithTheSpeederAndExpire()
	{
		Object.Destroy(platformer.gameObject);
		var speeder = Make<AddSpeed>();
		speeder.tag = "Speeder";
		speeder.NewSpeed = 5;
		var obstacle = Engine.Prefab("Obstacle", typeof(MoveForward), typeof(DestroyAfterSeconts));
		obstacle.tag = "Obstacle";
		var generator = Make<ObstaclesGenerator>();
		// The first step drops one obstacle at the generator's position (10,2).
		generator.transform.position = new Vector3(10, 2, 0);
		generator.dropObject = new[] { obstacle };
		generator.FrequencyMin = 1;
		generator.FrequencyMax = 1.5f;
		Engine.Step();
		var first = GameObject.FindWithTag("Obstacle");
		Assert.Equal(10, first.transform.position.x);
		Assert.Equal(2, first.transform.position.y);

		Engine.Step();
		Engine.Run(0.94f);
		Assert.Single(GameObject.FindGameObjectsWithTag("Obstacle"));
		// The drop moves left at the speeder's NewSpeed of 5: expected x = 10 - 0.98 × 5 × 0.96 =
		// 5.296.
		Assert.Equal(10 - 0.98f * 5 * 0.96f, first.transform.position.x, 3);
		// FrequencyMin 1 and FrequencyMax 1.5 keep a second drop out of the first 0.96 s, but 0.56
		// s later two obstacles exist.
		Engine.Run(0.56f);
		Assert.Equal(2, GameObject.FindGameObjectsWithTag("Obstacle").Length);
		// The first obstacle still exists after 3.46 more seconds and is gone 0.1 s later, removed
		// by DestroyAfterSeconts.
		Engine.Run(3.46f);
		Assert.Contains(first, GameObject.FindGameObjectsWithTag("Obstacle"));
		Engine.Run(0.1f);
		Assert.DoesNotContain(first, GameObject.FindGameObjectsWithTag("Obstacle"));
	}

	[Fact]
	public void DogWakesAfterFiveSecondsAndChasesThePlayerWithinReach()
	{
		Object.Destroy(platformer.gameObject);
		var player = new GameObject("Runner") { tag = "Player" };
		player.transform.position = new Vector3(6, 0, 0);
		// The dog starts disabled; ActiveAfterMinutes enables it between 4.9 and 5.1 s and then
		// disables itself.
		var dog = Make<Hund>();
		dog.speed = 100;
		dog.MoveSpeed = 2;
		dog.enabled = false;
		var waker = dog.gameObject.AddComponent<ActiveAfterMinutes>();
		Engine.Run(4.9f);
		Assert.False(dog.enabled);
		Engine.Run(0.2f);
		Assert.True(dog.enabled);
		Assert.False(waker.enabled);

		var from = dog.transform.position;
		// Within reach, the dog moves MoveSpeed 2 along x per second toward the player at x=6 and
		// keeps y at 0; once the player is at x=50 it stays put.
		Engine.Run(1);
		Assert.Equal(from.x + 2, dog.transform.position.x, 2);
		Assert.Equal(0, dog.transform.position.y, 2);
		player.transform.position = new Vector3(50, 0, 0);
		from = dog.transform.position;
		Engine.Run(1);
		Assert.Equal(from.x, dog.transform.position.x);
	}
}
