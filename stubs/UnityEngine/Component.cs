// Stand-in for the Unity engine, written for headless runs: Component, Behaviour, MonoBehaviour.
using System.Collections;

namespace UnityEngine
{
	// Something attached to a GameObject; engine messages reach it by reflection.
	public class Component : Object
	{
		internal GameObject go;
		internal bool awoken, started;

		public GameObject gameObject => go;
		public Transform transform => go.transform;
		public string tag { get => go.tag; set => go.tag = value; }
		public override string name { get => go.name; set => go.name = value; }

		public T GetComponent<T>() => go.GetComponent<T>();
	}

	// A component that can be switched off; a disabled one gets no Start, Update or OnGUI.
	public class Behaviour : Component
	{
		public bool enabled { get; set; } = true;
	}

	// Base of game scripts: delayed calls and coroutines on scaled time.
	public class MonoBehaviour : Behaviour
	{
		public void Invoke(string methodName, float time) => Engine.AddInvoke(this, methodName, time);

		public void StartCoroutine(IEnumerator routine) => Engine.StartRoutine(this, routine);
	}

	// Yielded by a coroutine to wait that many seconds of scaled time.
	public class WaitForSeconds
	{
		internal readonly float seconds;

		public WaitForSeconds(float seconds) { this.seconds = seconds; }
	}
}
