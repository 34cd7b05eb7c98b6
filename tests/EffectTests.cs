/*
 * Builds small scenes around single effect components and drives them with Engine.Step/Run, Input
 * and SendMessage. It then checks what each one visibly does: looping and scrolling pictures,
 * turning, hover highlights, spherical pull forces, contact reactions, aiming and firing, and
 * pinch zoom. The three force tests share the scene that ForceScene stores in the fields and check
 * it with AssertPulled and AssertReleased, so ForceScene must run first in each of them.
 */
using System.IO;
using UnityEngine;
using UnityEngine.UI;
using UnityStandardAssets.Cameras;
using Xunit;

public class EffectTests : SceneTest
{
	/// <summary>
	/// Compares by distance with a 0.01 tolerance, because rotations and accumulated physics leave
	/// small float errors.
	/// </summary>
	static void AssertNear(Vector3 expected, Vector3 actual) => Assert.InRange(Vector3.Distance(expected, actual), 0, 0.01f);

	[Fact]
	public void PicturesLoopScrollTurnAndHighlight()
	{
		var loop = Make<LoopImage>(typeof(Renderer));
		loop.frames = new Texture[8];
		loop.frames[7] = new Texture { name = "seventh" };
		var scroll = Make<TextureOffset>(typeof(Renderer));
		var rotate = Make<Rotate>();
		rotate.Z = 90;
		var rotator = Make<RotatorFunction>();
		rotator.Y = 90;
		var highlight = Make<OnMouseOverActive>();
		highlight.HighLine = new GameObject("HighLine");
		Engine.Run(1);
		// A 90° turn about z carries right (1,0,0) to up (0,1,0), and a 90° turn about y carries
		// forward (0,0,1) to right (1,0,0), so one second at rates of 90 is expected to give a
		// quarter turn.
		AssertNear(Vector3.up, rotate.transform.right);
		AssertNear(Vector3.right, rotator.transform.forward);
		Assert.Equal(0.5f, scroll.GetComponent<Renderer>().material.GetTextureOffset("_MainTex").x, 3);
		// The highlight starts hidden; only the mouse-over message below shows it.
		Assert.False(highlight.HighLine.activeSelf);
		// 1.36 more seconds bring the total to 2.36 s, where the loop is expected on its last
		// frame, index 7; the other seven entries are null.
		Engine.Run(1.36f);
		Assert.Equal("seventh", loop.GetComponent<Renderer>().material.mainTexture.name);

		highlight.gameObject.SendMessage("OnMouseOver");
		Assert.True(highlight.HighLine.activeSelf);
		highlight.gameObject.SendMessage("OnMouseExit");
		Assert.False(highlight.HighLine.activeSelf);

		// Console output is captured to read the joint-break log, then restored before the
		// assertion so a failure does not leave stdout redirected.
		var original = System.Console.Out;
		var log = new StringWriter();
		System.Console.SetOut(log);
		rotator.gameObject.SendMessage("OnJointBreak", 12.5f);
		System.Console.SetOut(original);
		Assert.Contains("Joint Broke!, force: 12.5", log.ToString());
	}

	SphericalForce force;
	Rigidbody near, far;
	Cloth cloth;
	ParticleEmitter emitter;

	/// <summary>
	/// The force sits at the origin with range 5, so Near at x=3 is inside and Far at x=8 is
	/// outside, the first cloth at y=2 is inside and the second at y=8 is outside, and the emitter
	/// is at world y=-1 under a parent at y=-4, so its local and world positions differ.
	/// </summary>
	void ForceScene()
	{
		force = Make<SphericalForce>();
		force.ObjectsTagName = "Metal";
		force.ForceRange = 5;
		force.ForceSpeed = 2;
		near = new GameObject("Near", typeof(Rigidbody)) { tag = "Metal" }.GetComponent<Rigidbody>();
		near.transform.position = new Vector3(3, 0, 0);
		far = new GameObject("Far", typeof(Rigidbody)) { tag = "Metal" }.GetComponent<Rigidbody>();
		far.transform.position = new Vector3(8, 0, 0);
		cloth = Make<Cloth>();
		cloth.transform.position = new Vector3(0, 2, 0);
		var outside = Make<Cloth>();
		outside.transform.position = new Vector3(0, 8, 0);
		force.Cloths = new[] { cloth, outside };
		emitter = Make<ParticleEmitter>();
		emitter.transform.parent = new GameObject("Holder").transform;
		emitter.transform.parent.position = new Vector3(0, -4, 0);
		emitter.transform.position = new Vector3(0, -1, 0);
		force.ParticleSystems = new[] { emitter };
	}

	/// <summary>
	/// Only Near's velocity is multiplied by times, since a rigidbody's velocity accumulates over
	/// pulls while the cloth and emitter values are set anew each time; the cloth gets -2 on y
	/// offset by +0.981, and the emitter gets local +2 on y, toward the center above it.
	/// </summary>
	void AssertPulled(int times)
	{
		AssertNear(new Vector3(-0.04f * times, 0, 0), near.velocity);
		AssertNear(new Vector3(), far.velocity);
		AssertNear(new Vector3(0, -2 + 0.981f, 0), cloth.externalAcceleration);
		AssertNear(new Vector3(0, 2, 0), emitter.localVelocity);
	}

	/// <summary>
	/// Release zeroes only the cloth and emitter values; rigidbodies keep the velocity they already
	/// gained, as the mouse test checks.
	/// </summary>
	void AssertReleased()
	{
		AssertNear(new Vector3(), cloth.externalAcceleration);
		AssertNear(new Vector3(), emitter.localVelocity);
	}

	[Fact]
	public void ActiveForcePullsWhatIsInRangeAndZeroesWhatLeavesIt()
	{
		ForceScene();
		Engine.Step();
		AssertPulled(1);
		// y=6 and y=-6 both lie beyond range 5, so the next step is expected to zero both.
		cloth.transform.position = new Vector3(0, 6, 0);
		emitter.transform.position = new Vector3(0, -6, 0);
		Engine.Step();
		AssertReleased();
	}

	[Fact]
	public void MouseForcePullsOnlyWhileTheRightButtonIsHeld()
	{
		ForceScene();
		// With Active off and OnMouseEvent on, the force acts only while mouse button 1 is held,
		// so the first step must leave Near at rest.
		force.Active = false;
		force.OnMouseEvent = true;
		Engine.Step();
		AssertNear(new Vector3(), near.velocity);
		Input.SetMouseButton(1, true);
		Engine.Step();
		AssertPulled(1);
		Input.SetMouseButton(1, false);
		Engine.Step();
		// After the button is released, Near keeps its one pull of -0.04 while cloth and emitter
		// are zeroed.
		AssertNear(new Vector3(-0.04f, 0, 0), near.velocity);
		AssertReleased();
	}

	[Theory]
	[InlineData("OnCollisionEnter", "OnCollisionExit")]
	[InlineData("OnTriggerStay", "OnTriggerExit")]
	public void ContactForcePullsOnContactAndZeroesOnExit(string contact, string exit)
	{
		ForceScene();
		force.Active = false;
		// Before OnCollision and OnTrigger are set, the contact message must do nothing; both
		// flags are set so one body serves both InlineData rows.
		force.gameObject.SendMessage(contact);
		AssertNear(new Vector3(), near.velocity);
		force.OnCollision = force.OnTrigger = true;
		force.gameObject.SendMessage(contact);
		AssertPulled(1);
		force.gameObject.SendMessage(exit);
		AssertReleased();
	}

	[Fact]
	public void ContactsDetachRetagOrWreckWhatHitsThem()
	{
		var holder = new GameObject("Holder");
		var body = Make<OnCollisionForce>(typeof(Rigidbody));
		body.OponentTag = "Ball";
		body.transform.parent = holder.transform;
		body.GetComponent<Rigidbody>().useGravity = false;
		body.GetComponent<Rigidbody>().isKinematic = true;
		// A collision with an untagged object leaves the body attached; only a hit by an object
		// tagged with OponentTag "Ball" detaches it, turns gravity on and makes it non-kinematic.
		body.gameObject.SendMessage("OnCollisionEnter", new Collision(new GameObject("Wall")));
		Assert.NotNull(body.transform.parent);
		body.gameObject.SendMessage("OnCollisionEnter", new Collision(new GameObject("Ball") { tag = "Ball" }));
		Assert.Null(body.transform.parent);
		Assert.True(body.GetComponent<Rigidbody>().useGravity);
		Assert.False(body.GetComponent<Rigidbody>().isKinematic);

		var retag = Make<OnTriggerExitNoForce>();
		retag.gameObject.SendMessage("OnTriggerExit");
		Assert.Equal("Other", retag.tag);

		// Both score targets go through the same checks; dynamic is used because DestroyedPrefab
		// is set on two different types. A Ball hit does nothing, while a Hitter is destroyed and
		// the Finish-tagged wreck appears at its position. The wreck and the Ball are destroyed at
		// the end of each pass so the next pass finds only its own.
		var wreck = Engine.Prefab("Wreck");
		wreck.tag = "Finish";
		foreach (var target in new MonoBehaviour[] { Make<OnTriggerEnterAddScore>(), Make<OnTriggerEnterRemoveScore>() })
		{
			((dynamic)target).DestroyedPrefab = wreck;
			var other = new GameObject("Other") { tag = "Ball" };
			target.gameObject.SendMessage("OnCollisionEnter2D", new Collision2D(other));
			var hitter = new GameObject("Hitter") { tag = "Hitter" };
			hitter.transform.position = new Vector3(4, 2, 0);
			target.gameObject.SendMessage("OnCollisionEnter2D", new Collision2D(hitter));
			Engine.Step();
			Assert.Null(GameObject.FindWithTag("Hitter"));
			Assert.NotNull(GameObject.FindWithTag("Ball"));
			AssertNear(hitter.transform.position, GameObject.FindWithTag("Finish").transform.position);
			Object.Destroy(GameObject.FindWithTag("Finish"));
			Object.Destroy(other);
		}
	}

	[Fact]
	public void AimTurnsThePlayerAndTapsFireRocketsAlongTheBarrel()
	{
		var camera = new GameObject("Camera", typeof(Camera)) { tag = "MainCamera" };
		camera.transform.position = new Vector3(0, 0, -10);
		var aim = Make<OnScreen_Function1>();
		aim.transform.position = new Vector3(2, 1, 0);
		aim.Player = new GameObject("Player").transform;
		aim.barrelEnd = new GameObject("Barrel").transform;
		aim.barrelEnd.position = new Vector3(1, 2, 0);
		aim.barrelEnd.rotation = Quaternion.AngleAxis(90, Vector3.forward);
		var rocket = Engine.Prefab("Rocket", typeof(Rigidbody));
		rocket.tag = "Respawn";
		aim.rocketPrefab = rocket.GetComponent<Rigidbody>();
		// The mouse is two units straight above the aim point (2,1), so the player's right axis is
		// expected to point along +y.
		Input.mousePosition = new Vector3(2, 3, 0);
		Engine.Step();
		AssertNear(new Vector3(0, 1, 0), aim.Player.right);
		// The rocket is expected at the barrel end with velocity (-1,0,0), which is the barrel's
		// up axis after its 90° turn about z.
		Tap(aim);
		var shot = GameObject.FindWithTag("Respawn");
		AssertNear(new Vector3(1, 2, 0), shot.transform.position);
		AssertNear(new Vector3(-1, 0, 0), shot.GetComponent<Rigidbody>().velocity);

		// Clicking a collider without a Rigidbody must not move the player, while clicking one
		// with a Rigidbody moves it to (3,4,-0.5); the button is released between the clicks so
		// the second press counts as a new one.
		var controller = Make<Controller>();
		controller.Player = aim.Player;
		var bare = new GameObject("Bare", typeof(BoxCollider));
		bare.transform.position = new Vector3(-3, 4, 0);
		var target = new GameObject("Target", typeof(BoxCollider), typeof(Rigidbody));
		target.transform.position = new Vector3(3, 4, 0);
		Input.mousePosition = new Vector3(-3, 4, 0);
		Input.SetMouseButton(0, true);
		Engine.Step();
		AssertNear(new Vector3(), aim.Player.position);
		Input.SetMouseButton(0, false);
		Input.mousePosition = new Vector3(3, 4, 0);
		Input.SetMouseButton(0, true);
		Engine.Step();
		AssertNear(new Vector3(3, 4, -0.5f), aim.Player.position);
	}

	[Fact]
	public void PinchZoomsWithinLimitsAndTheSliderSetsTheClipDistance()
	{
		var camera = Make<Camera>(typeof(ZoomCameraAdroid), typeof(ProtectCameraFromWallClip));
		var zoom = camera.GetComponent<ZoomCameraAdroid>();
		zoom.MyCamera = camera.gameObject;
		var clip = camera.GetComponent<ProtectCameraFromWallClip>();
		clip.m_CurrentDist = 3;
		// With a single touch, the field of view must stay at its default of 60.
		Input.touches = new[] { new Touch { position = new Vector2(0, 0) } };
		Engine.Step();
		Assert.Equal(60, camera.fieldOfView);
		Input.touches = new[] { new Touch(), new Touch { position = new Vector2(100, 0), deltaPosition = new Vector2(20, 0) } };
		Engine.Step();
		// Only the second touch moves, by 20 in x: 60 - 20 × 0.5 × 0.02 × 2 = 59.6, and the clip
		// distance must stay at 3.
		Assert.Equal(60 - 20 * 0.5f * 0.02f * 2, camera.fieldOfView, 3);
		Assert.Equal(3, clip.m_CurrentDist, 3);
		// Writing through the array index changes the stored Touch in place; a delta of -10000
		// drives the field of view to its upper limit of 179.
		Input.touches[1].deltaPosition = new Vector2(-10000, 0);
		Engine.Step();
		Assert.Equal(179, camera.fieldOfView);

		var slider = Make<SliderOnCredits>(typeof(Slider));
		slider.MyCamera = camera.gameObject;
		// A slider value of 0.1 is expected to set closestDistance to 30.
		slider.GetComponent<Slider>().value = 0.1f;
		Engine.Step();
		Assert.Equal(30, clip.closestDistance, 3);
	}
}
