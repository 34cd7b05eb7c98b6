// Stand-in for the Unity engine's built-in components and services (transform, plain physics, input,
// camera, audio, pictures, storage, time, logging): no renderer and no physics simulation, only the
// members that the scripts in src/ call and what a host needs to drive them.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
	public class Transform : Component
	{
		public Vector3 localPosition;
		public Quaternion localRotation = Quaternion.identity;
		Transform parentTransform;

		/// <summary>
		/// Changing the parent keeps the world position and rotation.
		/// </summary>
		public Transform parent
		{
			get => parentTransform;
			set
			{
				Vector3 worldPosition = position;
				Quaternion worldRotation = rotation;
				parentTransform = value;
				position = worldPosition;
				rotation = worldRotation;
			}
		}

		public Vector3 position
		{
			get => parent == null ? localPosition : parent.TransformPoint(localPosition);
			set => localPosition = parent == null ? value : Quaternion.Inverse(parent.rotation) * (value - parent.position);
		}

		public Quaternion rotation
		{
			get => parent == null ? localRotation : parent.rotation * localRotation;
			set => localRotation = parent == null ? value : Quaternion.Inverse(parent.rotation) * value;
		}

		public Vector3 forward => rotation * Vector3.forward;
		public Vector3 up => rotation * Vector3.up;
		public Vector3 right => rotation * Vector3.right;

		public void Rotate(float xAngle, float yAngle, float zAngle) => rotation = rotation * Quaternion.Euler(xAngle, yAngle, zAngle);

		public void Translate(float x, float y, float z) => position += rotation * new Vector3(x, y, z);

		public Vector3 TransformPoint(Vector3 position) => this.position + rotation * position;
	}

	public static class Time
	{
		public static float time { get; internal set; }
		public static float deltaTime { get; internal set; }
		public static int frameCount { get; internal set; }
		public static float timeScale = 1;
		public static float fixedDeltaTime = 0.02f;
	}

	public class Rigidbody : Component
	{
		public bool useGravity = true;
		public bool isKinematic;
		public float mass = 1;
		public Vector3 velocity;

		public void AddForce(Vector3 force) => velocity += force * Time.fixedDeltaTime / mass;
	}

	public class Rigidbody2D : Component
	{
		public bool isKinematic;
		public float mass = 1;
		public Vector2 velocity;

		/// <summary>
		/// The force is turned by the body's rotation.
		/// </summary>
		public void AddRelativeForce(Vector2 relativeForce) => velocity += (Vector2)(transform.rotation * relativeForce) * Time.fixedDeltaTime / mass;
	}

	public class Collider : Component
	{
	}

	/// <summary>
	/// A box of the given size centred on its object, seen by Physics.Raycast.
	/// </summary>
	public class BoxCollider : Collider
	{
		public Vector3 size = new Vector3(1, 1, 1);
	}

	public class Collider2D : Component
	{
	}

	/// <summary>
	/// A box of the given size centred on its object, seen by Physics2D.Raycast.
	/// </summary>
	public class BoxCollider2D : Collider2D
	{
		public Vector2 size = new Vector2(1, 1);
	}

	public class Collision
	{
		public readonly GameObject gameObject;

		public Collision(GameObject other) => gameObject = other;
	}

	public class Collision2D
	{
		public readonly GameObject gameObject;

		public Collision2D(GameObject other) => gameObject = other;

		public Transform transform => gameObject.transform;
	}

	public struct Ray
	{
		public Vector3 origin, direction;

		public Ray(Vector3 origin, Vector3 direction)
		{
			this.origin = origin;
			this.direction = direction.normalized;
		}
	}

	public struct RaycastHit
	{
		public Vector3 point;
		public Collider collider;
		public Rigidbody rigidbody => collider.GetComponent<Rigidbody>();
	}

	public struct RaycastHit2D
	{
		public Collider2D collider;
	}

	public static class Physics
	{
		public static Vector3 gravity = new Vector3(0, -9.81f, 0);

		public static bool Raycast(Ray ray, out RaycastHit hitInfo)
		{
			hitInfo = new RaycastHit { collider = Nearest<BoxCollider>(ray.origin, ray.direction, float.PositiveInfinity, c => c.size, out float distance) };
			hitInfo.point = ray.origin + ray.direction * distance;
			return hitInfo.collider != null;
		}

		/// <summary>
		/// The nearest active box along the ray within maxDistance, and how far along it lies.
		/// </summary>
		internal static T Nearest<T>(Vector3 origin, Vector3 direction, float maxDistance, Func<T, Vector3> size, out float distance) where T : Component
		{
			T nearest = null;
			distance = maxDistance;
			foreach (var box in Engine.scene.Where(go => go.activeSelf).SelectMany(go => go.components).OfType<T>())
			{
				float enter = 0, exit = distance;
				Vector3 center = box.transform.position, extent = size(box) / 2;
				for (int axis = 0; axis < 3 && enter <= exit; axis++)
				{
					float low = center[axis] - extent[axis], high = center[axis] + extent[axis];
					if (direction[axis] == 0)
					{
						if (origin[axis] < low || origin[axis] > high)
							exit = -1;
						continue;
					}
					float a = (low - origin[axis]) / direction[axis], b = (high - origin[axis]) / direction[axis];
					enter = Math.Max(enter, Math.Min(a, b));
					exit = Math.Min(exit, Math.Max(a, b));
				}
				if (enter <= exit)
				{
					nearest = box;
					distance = enter;
				}
			}
			return nearest;
		}
	}

	public static class Physics2D
	{
		public static RaycastHit2D Raycast(Vector2 origin, Vector2 direction, float distance) => new RaycastHit2D
		{
			collider = Physics.Nearest<BoxCollider2D>(origin, direction, distance, c => new Vector3(c.size.x, c.size.y, float.PositiveInfinity), out _)
		};
	}

	public class Cloth : Component
	{
		public Vector3 externalAcceleration;
	}

	public class ParticleEmitter : Component
	{
		public Vector3 localVelocity;
	}

	public struct Touch
	{
		public Vector2 position;
		public Vector2 deltaPosition;
	}

	/// <summary>
	/// Set by the host: mousePosition, touches and SetMouseButton.
	/// </summary>
	public static class Input
	{
		public static Vector3 mousePosition;
		public static Touch[] touches = new Touch[0];
		internal static readonly bool[] held = new bool[3];
		static readonly int[] pressedFrame = new int[3];

		public static int touchCount => touches.Length;

		public static Touch GetTouch(int index) => touches[index];

		public static bool GetMouseButton(int button) => held[button];

		public static bool GetMouseButtonDown(int button) => held[button] && pressedFrame[button] == Time.frameCount;

		/// <summary>
		/// Presses or releases a button; a press counts as down during the next frame.
		/// </summary>
		public static void SetMouseButton(int button, bool down)
		{
			if (down && !held[button])
				pressedFrame[button] = Time.frameCount + 1;
			held[button] = down;
		}
	}

	/// <summary>
	/// A plain orthographic mapping: one world unit a pixel from the camera's position, looking along +z.
	/// </summary>
	public class Camera : Behaviour
	{
		public float fieldOfView = 60;

		public static Camera main => GameObject.FindGameObjectsWithTag("MainCamera").Select(go => go.GetComponent<Camera>()).FirstOrDefault(c => c != null);

		public Vector3 WorldToScreenPoint(Vector3 position) => position - transform.position;

		public Ray ScreenPointToRay(Vector3 position) => new Ray(transform.position + new Vector3(position.x, position.y, 0), Vector3.forward);
	}

	public class AudioClip : Object
	{
	}

	public class AudioSource : Behaviour
	{
		public AudioClip clip;
		public float volume = 1;
		public float pitch = 1;
		public bool loop;
		public bool isPlaying { get; private set; }

		public void Play() => isPlaying = true;

		public void Play(ulong delay) => Play();
	}

	public static class AudioListener
	{
		public static float volume = 1;
	}

	/// <summary>
	/// Remembers the clip that plays; nothing is animated.
	/// </summary>
	public class Animation : Behaviour
	{
		string playing;

		public void Play(string animation) => playing = animation;

		public void CrossFade(string animation) => playing = animation;

		public bool IsPlaying(string name) => playing == name;
	}

	public class Texture : Object
	{
	}

	public class Material : Object
	{
		public Color color = new Color(1, 1, 1);
		public Texture mainTexture;
		readonly Dictionary<string, Vector2> offsets = new Dictionary<string, Vector2>();

		public void SetTextureOffset(string name, Vector2 value) => offsets[name] = value;

		public Vector2 GetTextureOffset(string name) => offsets.GetValueOrDefault(name);
	}

	public class Renderer : Component
	{
		public Material material = new Material();
	}

	public class TextMesh : Component
	{
		public string text;
	}

	public class Light : Behaviour
	{
		public float intensity = 1;
	}

	/// <summary>
	/// Kept for the program's run only.
	/// </summary>
	public static class PlayerPrefs
	{
		static readonly Dictionary<string, float> prefs = new Dictionary<string, float>();

		public static bool HasKey(string key) => prefs.ContainsKey(key);

		public static float GetFloat(string key) => prefs.GetValueOrDefault(key);

		public static void SetFloat(string key, float value) => prefs[key] = value;

		public static void DeleteAll() => prefs.Clear();
	}

	/// <summary>
	/// Records the level asked for and the address opened; nothing is loaded or opened.
	/// </summary>
	public static class Application
	{
		public static string loadedLevelName { get; internal set; }
		public static string openedURL { get; internal set; }

		public static void LoadLevel(string name) => loadedLevelName = name;

		public static void OpenURL(string url)
		{
			openedURL = url;
			Debug.Log("OpenURL: " + url);
		}
	}

	public static class Debug
	{
		public static void Log(object message) => Console.WriteLine(message);

		public static void DrawRay(Vector3 start, Vector3 dir, Color color)
		{
		}
	}

	public static class Gizmos
	{
		public static Color color;

		public static void DrawRay(Vector3 from, Vector3 direction)
		{
		}

		public static void DrawWireSphere(Vector3 center, float radius)
		{
		}
	}

	public sealed class AddComponentMenu : Attribute
	{
		public AddComponentMenu(string menuName)
		{
		}
	}
}

namespace UnityEngine.UI
{
	public class Slider : Component
	{
		public float value;
	}
}
