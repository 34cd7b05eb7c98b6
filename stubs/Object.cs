// Stand-in for the Unity engine's objects, components and life cycle: not the engine, only what the
// scripts in src/ call, run by name as Unity runs them, plus Engine, the host's side (frames, prefabs, reset).
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
	public class Object
	{
		public string name;

		/// <summary>
		/// Clones the whole object with its components' field values; references inside the object
		/// point to the clone's own parts. The clone is active and starts on the next frame.
		/// </summary>
		public static T Instantiate<T>(T original, Vector3 position, Quaternion rotation) where T : Object
		{
			var source = original as GameObject ?? ((Component)(Object)original).gameObject;
			var clone = new GameObject(source.name + "(Clone)") { tag = source.tag };
			var copies = new Dictionary<object, object> { [source] = clone, [source.transform] = clone.transform };
			foreach (var component in source.components.Skip(1))
			{
				var copy = (Component)Activator.CreateInstance(component.GetType());
				copy.gameObject = clone;
				clone.components.Add(copy);
				copies[component] = copy;
			}
			foreach (var component in source.components.Skip(1))
				for (var type = component.GetType(); type != typeof(Component); type = type.BaseType)
					foreach (var field in type.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
					{
						var value = field.GetValue(component);
						field.SetValue(copies[component], value != null && copies.TryGetValue(value, out var copy) ? copy : value);
					}
			clone.transform.position = position;
			clone.transform.rotation = rotation;
			foreach (var behaviour in clone.components.OfType<MonoBehaviour>())
			{
				behaviour.started = false;
				if (behaviour.enabled)
					behaviour.Call("OnEnable", null);
			}
			return (T)copies[original];
		}

		/// <summary>
		/// The object leaves the scene at the end of the frame; its coroutines stop now.
		/// </summary>
		public static void Destroy(Object obj)
		{
			var gameObject = (GameObject)obj;
			gameObject.destroyed = true;
			Engine.StopCoroutines(gameObject);
		}
	}

	public sealed class GameObject : Object
	{
		public string tag = "Untagged";
		internal readonly List<Component> components = new List<Component>();
		internal bool destroyed;

		public GameObject(string name, params Type[] components)
		{
			this.name = name;
			this.components.Add(new Transform { gameObject = this });
			Engine.scene.Add(this);
			foreach (var type in components)
				AddComponent(type);
		}

		public Transform transform => (Transform)components[0];
		public bool activeSelf { get; private set; } = true;
		internal bool live => activeSelf && Engine.scene.Contains(this);

		public void SetActive(bool value)
		{
			if (activeSelf == value)
				return;
			activeSelf = value;
			if (!value)
				Engine.StopCoroutines(this);
			if (Engine.scene.Contains(this))
				foreach (var behaviour in components.OfType<MonoBehaviour>().Where(b => b.enabled).ToList())
					behaviour.Call(value ? "OnEnable" : "OnDisable", null);
		}

		public T AddComponent<T>() where T : Component => (T)AddComponent(typeof(T));

		public Component AddComponent(Type componentType)
		{
			var component = (Component)Activator.CreateInstance(componentType);
			component.gameObject = this;
			components.Add(component);
			if (live && component is MonoBehaviour behaviour)
				behaviour.Call("OnEnable", null);
			return component;
		}

		public T GetComponent<T>() => (T)(object)components.FirstOrDefault(typeof(T).IsInstanceOfType);

		/// <summary>
		/// Calls the method on every MonoBehaviour of an active object, enabled or not, with the
		/// argument when it takes one; one that returns IEnumerator runs as a coroutine.
		/// </summary>
		public void SendMessage(string methodName, object value = null)
		{
			if (activeSelf)
				foreach (var behaviour in components.OfType<MonoBehaviour>().ToList())
					behaviour.Call(methodName, value);
		}

		public static GameObject FindWithTag(string tag) => FindGameObjectsWithTag(tag).FirstOrDefault();

		public static GameObject FindGameObjectWithTag(string tag) => FindWithTag(tag);

		public static GameObject[] FindGameObjectsWithTag(string tag) => Engine.scene.Where(go => go.activeSelf && go.tag == tag).ToArray();
	}

	public class Component : Object
	{
		public GameObject gameObject { get; internal set; }
		public Transform transform => gameObject.transform;
		public string tag { get => gameObject.tag; set => gameObject.tag = value; }

		public T GetComponent<T>() => gameObject.GetComponent<T>();
	}

	public class Behaviour : Component
	{
		bool isEnabled = true;

		public bool enabled
		{
			get => isEnabled;
			set
			{
				if (isEnabled == value)
					return;
				isEnabled = value;
				if (gameObject.live && this is MonoBehaviour behaviour)
					behaviour.Call(value ? "OnEnable" : "OnDisable", null);
			}
		}
	}

	public class MonoBehaviour : Behaviour
	{
		internal bool started;

		public Coroutine StartCoroutine(IEnumerator routine) => Engine.Start(new Coroutine(this, routine));

		public void InvokeRepeating(string methodName, float time, float repeatRate) => StartCoroutine(Repeat(methodName, time, repeatRate));

		IEnumerator Repeat(string methodName, float time, float repeatRate)
		{
			yield return new WaitForSeconds(time);
			while (true)
			{
				Call(methodName, null);
				yield return new WaitForSeconds(repeatRate);
			}
		}

		internal void Call(string methodName, object value)
		{
			var method = GetType().GetMethod(methodName, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
			if (method == null)
				return;
			var arguments = method.GetParameters().Length == 0 ? null : new[] { value };
			if (method.Invoke(this, BindingFlags.DoNotWrapExceptions, null, arguments, null) is IEnumerator routine)
				StartCoroutine(routine);
		}
	}

	public sealed class Coroutine
	{
		internal readonly MonoBehaviour owner;
		internal readonly IEnumerator routine;
		internal float resumeAt;
		internal int frame;

		internal Coroutine(MonoBehaviour owner, IEnumerator routine)
		{
			this.owner = owner;
			this.routine = routine;
		}
	}

	public sealed class WaitForSeconds
	{
		internal readonly float seconds;

		public WaitForSeconds(float seconds) => this.seconds = seconds;
	}

	/// <summary>
	/// The host's side of the stand-in: the scene, the frame step, prefabs and a reset.
	/// </summary>
	public static class Engine
	{
		internal static readonly List<GameObject> scene = new List<GameObject>();
		static readonly List<Coroutine> coroutines = new List<Coroutine>();

		/// <summary>
		/// An object kept out of the scene: it gets no frames and is not found by tag.
		/// </summary>
		public static GameObject Prefab(string name, params Type[] components)
		{
			var prefab = new GameObject(name);
			scene.Remove(prefab);
			foreach (var type in components)
				prefab.AddComponent(type);
			return prefab;
		}

		/// <summary>
		/// One frame: time moves by frame x timeScale, then Start, Update, and the coroutines whose
		/// time has come; destroyed objects leave the scene at the end.
		/// </summary>
		public static void Step(float frame = 0.02f)
		{
			Time.frameCount++;
			Time.deltaTime = frame * Time.timeScale;
			Time.time += Time.deltaTime;
			var behaviours = scene.Where(go => go.activeSelf && !go.destroyed).SelectMany(go => go.components).OfType<MonoBehaviour>().ToList();
			foreach (var behaviour in behaviours.Where(b => !b.started && b.enabled && b.gameObject.activeSelf))
			{
				behaviour.started = true;
				behaviour.Call("Start", null);
			}
			foreach (var behaviour in behaviours.Where(b => b.started && b.enabled && b.gameObject.activeSelf))
				behaviour.Call("Update", null);
			// A wait is over within 0.1 ms, so that sums of float frame lengths don't add a frame.
			foreach (var coroutine in coroutines.ToList())
				if (coroutines.Contains(coroutine) && coroutine.frame < Time.frameCount && coroutine.resumeAt <= Time.time + 1e-4f)
					Advance(coroutine);
			scene.RemoveAll(go => go.destroyed);
		}

		/// <summary>
		/// Steps frames of the given length until the given seconds have passed.
		/// </summary>
		public static void Run(float seconds, float frame = 0.02f)
		{
			for (int i = (int)Math.Round(seconds / frame); i > 0; i--)
				Step(frame);
		}

		/// <summary>
		/// An empty scene at time 0 with timeScale 1, no prefs, no input and full volume.
		/// </summary>
		public static void Reset()
		{
			scene.Clear();
			coroutines.Clear();
			Time.time = Time.deltaTime = 0;
			Time.frameCount = 0;
			Time.timeScale = 1;
			Time.fixedDeltaTime = 0.02f;
			PlayerPrefs.DeleteAll();
			Input.mousePosition = default;
			Input.touches = new Touch[0];
			Array.Clear(Input.held);
			AudioListener.volume = 1;
			Application.loadedLevelName = Application.openedURL = null;
		}

		internal static Coroutine Start(Coroutine coroutine)
		{
			coroutines.Add(coroutine);
			Advance(coroutine);
			return coroutine;
		}

		static void Advance(Coroutine coroutine)
		{
			if (!coroutine.routine.MoveNext())
			{
				coroutines.Remove(coroutine);
				return;
			}
			coroutine.frame = Time.frameCount;
			coroutine.resumeAt = Time.time + (coroutine.routine.Current is WaitForSeconds wait ? wait.seconds : 0);
		}

		internal static void StopCoroutines(GameObject gameObject) => coroutines.RemoveAll(c => c.owner.gameObject == gameObject);
	}
}
