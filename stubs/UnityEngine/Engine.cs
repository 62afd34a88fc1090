// Stand-in for the Unity engine, written for headless runs: the host side that owns the scene,
// runs frames, sends messages and feeds input.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Runtime.ExceptionServices;

namespace UnityEngine
{
	public static class Engine
	{
		const double Eps = 1e-5;

		// Live scene objects and components, in creation order.
		internal static readonly List<GameObject> objects = new List<GameObject>();
		internal static readonly List<Component> comps = new List<Component>();
		// True while a scene builds: Awake waits until the build is done.
		internal static bool building;
		internal static int? pendingLevel;

		static readonly Dictionary<int, Action> s_scenes = new Dictionary<int, Action>();
		static readonly Dictionary<(Type, string), MethodInfo> s_methods = new Dictionary<(Type, string), MethodInfo>();
		static readonly List<Pending> s_invokes = new List<Pending>();
		static readonly List<Routine> s_routines = new List<Routine>();
		static int s_frame;

		public static float FrameTime = 0.02f;
		public static bool HasQuit;
		public static readonly List<string> Played = new List<string>();

		// A delayed call, due on scaled time.
		class Pending { public MonoBehaviour target; public MethodInfo method; public double due; }

		// A coroutine, resumed from the given frame once scaled time reaches until.
		class Routine { public MonoBehaviour owner; public IEnumerator body; public int frame; public double until; public bool dead; }

		public static void RegisterScene(int index, Action build) => s_scenes[index] = build;

		// Destroys everything, builds the scene, then Awakes what is active in hierarchy.
		public static void LoadScene(int index)
		{
			Clear();
			building = true;
			try { s_scenes[index](); }
			finally { building = false; }
			foreach (var c in comps.ToArray())
				if (!c.destroyed && c.gameObject.activeInHierarchy)
					Awake(c);
		}

		// One frame: level load, time, physics, Start, Update, Invokes, coroutines, OnGUI.
		public static void Step()
		{
			if (pendingLevel is int level)
			{
				pendingLevel = null;
				LoadScene(level);
			}
			s_frame++;
			Time.Advance(FrameTime);
			Physics.Simulate(Time.deltaTime);
			while (true)
			{
				var fresh = comps.Where(c => !c.started && Runs(c)).ToList();
				if (fresh.Count == 0)
					break;
				foreach (var c in fresh)
					if (!c.started && Runs(c))
					{
						c.started = true;
						Send(c, "Start");
					}
			}
			foreach (var c in comps.ToArray())
				if (c.started && Runs(c))
					Send(c, "Update");
			RunInvokes();
			RunRoutines();
			foreach (var c in comps.ToArray())
				if (c.started && Runs(c))
					Send(c, "OnGUI");
			Input.EndFrame();
		}

		// Steps frames until that much real time has passed (at least one frame).
		public static void Run(float seconds)
		{
			double end = Time.real + seconds - FrameTime / 2;
			do
				Step();
			while (Time.real < end);
		}

		// Sends OnMouseUpAsButton to the newest object of that name active in hierarchy.
		public static bool Click(string name)
		{
			GameObject go = Find(name);
			if (go is null)
				return false;
			SendAll(go, "OnMouseUpAsButton", null);
			return true;
		}

		// Mouse down at (240, 200) for a frame, a move over seconds of frames ending in mouse up,
		// then one more frame.
		public static void Swipe(float dx, float dy, float seconds)
		{
			var start = new Vector3(240, 200, 0);
			Input.mousePosition = start;
			Input.down[0] = true;
			Step();
			int n = Math.Max(1, (int)Math.Round(seconds / FrameTime));
			for (int i = 1; i <= n; i++)
			{
				Input.mousePosition = start + new Vector3(dx, dy, 0) * ((float)i / n);
				if (i == n)
					Input.up[0] = true;
				Step();
			}
			Step();
		}

		// The back key, for one frame.
		public static void Back()
		{
			Input.keysDown.Add(KeyCode.Escape);
			Step();
		}

		// The newest object of that name active in hierarchy, or null.
		public static GameObject Find(string name) => objects.LastOrDefault(o => o.name == name && o.activeInHierarchy);

		public static void Reset()
		{
			Clear();
			s_scenes.Clear();
			pendingLevel = null;
			building = false;
			s_frame = 0;
			Input.Reset();
			Played.Clear();
			HasQuit = false;
			Time.Reset();
			PlayerPrefs.Clear();
		}

		static void Clear()
		{
			foreach (var c in comps)
				c.destroyed = true;
			foreach (var g in objects)
				g.destroyed = true;
			objects.Clear();
			comps.Clear();
			s_invokes.Clear();
			StopRoutines(r => true);
			Physics.ClearContacts();
		}

		static bool Runs(Component c) => !c.destroyed && c.gameObject.activeInHierarchy && (!(c is Behaviour b) || b.enabled);

		internal static void DestroyObject(GameObject go)
		{
			go.transform.parent = null;
			Kill(go);
			Purge();
		}

		static void Kill(GameObject go)
		{
			go.destroyed = true;
			foreach (var c in go.components)
				c.destroyed = true;
			foreach (var child in go.transform.children)
				Kill(child.gameObject);
		}

		// Drops the destroyed from the scene, with their Invokes and coroutines.
		static void Purge()
		{
			objects.RemoveAll(o => o.destroyed);
			comps.RemoveAll(c => c.destroyed);
			s_invokes.RemoveAll(p => p.target.destroyed);
			StopRoutines(r => r.owner.destroyed);
		}

		// Messages: found by name on the runtime type or a base type, any visibility; cached.
		static MethodInfo FindMethod(Type type, string name)
		{
			if (s_methods.TryGetValue((type, name), out MethodInfo m))
				return m;
			const BindingFlags all = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly;
			for (Type t = type; t != null && m == null; t = t.BaseType)
				m = t.GetMethods(all).FirstOrDefault(x => x.Name == name);
			return s_methods[(type, name)] = m;
		}

		static void Call(MethodInfo m, object target, object arg)
		{
			// The script's own exception comes out, not the reflection wrapper.
			try { m.Invoke(target, m.GetParameters().Length == 0 ? null : new[] { arg }); }
			catch (TargetInvocationException e) { ExceptionDispatchInfo.Capture(e.InnerException).Throw(); }
		}

		internal static void Send(Component c, string message, object arg = null)
		{
			MethodInfo m = FindMethod(c.GetType(), message);
			if (m != null)
				Call(m, c, arg);
		}

		internal static void SendAll(GameObject go, string message, object arg)
		{
			foreach (var c in go.components.ToArray())
				if (!c.destroyed)
					Send(c, message, arg);
		}

		internal static void Awake(Component c)
		{
			if (c.awoken)
				return;
			c.awoken = true;
			Send(c, "Awake");
		}

		// Invoke: due on scaled time; runs in the Invoke phase, also on inactive objects.
		internal static void AddInvoke(MonoBehaviour target, string name, float delay)
		{
			MethodInfo m = FindMethod(target.GetType(), name) ?? throw new MissingMethodException(target.GetType().Name, name);
			s_invokes.Add(new Pending { target = target, method = m, due = Time.now + delay });
		}

		static void RunInvokes()
		{
			double limit = Time.now + Eps;
			var due = s_invokes.Where(p => p.due <= limit).OrderBy(p => p.due).ToList();
			s_invokes.RemoveAll(p => p.due <= limit);
			foreach (var p in due)
				if (!p.target.destroyed)
					Call(p.method, p.target, null);
		}

		// Coroutines: run now to the first yield, then resume on later frames.
		internal static void StartRoutine(MonoBehaviour owner, IEnumerator body)
		{
			if (!owner.gameObject.activeInHierarchy)
				return;
			var r = new Routine { owner = owner, body = body };
			if (Advance(r) && !owner.destroyed && owner.gameObject.activeInHierarchy)
				s_routines.Add(r);
		}

		static bool Advance(Routine r)
		{
			if (!r.body.MoveNext())
				return false;
			r.frame = s_frame + 1;
			r.until = r.body.Current is WaitForSeconds w ? Time.now + w.seconds : 0;
			return true;
		}

		static void RunRoutines()
		{
			foreach (var r in s_routines.ToArray())
			{
				if (r.dead || s_frame < r.frame || Time.now + Eps < r.until)
					continue;
				if (!Advance(r) && !r.dead)
				{
					r.dead = true;
					s_routines.Remove(r);
				}
			}
		}

		internal static void StopRoutines(GameObject go) => StopRoutines(r => ReferenceEquals(r.owner.gameObject, go));

		static void StopRoutines(Func<Routine, bool> which)
		{
			foreach (var r in s_routines)
				if (which(r))
					r.dead = true;
			s_routines.RemoveAll(r => r.dead);
		}
	}
}
