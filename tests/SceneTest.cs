using System;
using System.Linq;
using UnityEngine;

/// <summary>
/// Each test starts from an empty scene at time 0 and builds the few objects it needs.
/// </summary>
public abstract class SceneTest
{
	protected SceneTest() => Engine.Reset();

	protected static T Make<T>(params Type[] others) where T : Component => new GameObject(typeof(T).Name, others.Prepend(typeof(T)).ToArray()).GetComponent<T>();

	protected static GameObject Hidden(string name)
	{
		var gameObject = new GameObject(name);
		gameObject.SetActive(false);
		return gameObject;
	}

	protected static void Tap(Component target) => target.gameObject.SendMessage("OnMouseDown");
}
