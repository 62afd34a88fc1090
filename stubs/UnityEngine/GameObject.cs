// Stand-in for the Unity engine, written for headless runs: GameObject.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
	// A scene object: a Transform plus components, registered in the scene when made.
	public class GameObject : Object
	{
		internal readonly List<Component> components = new List<Component>();
		internal bool active = true;

		public string tag { get; set; } = "Untagged";
		public int layer { get; set; }
		public Transform transform { get; }
		public GameObject gameObject => this;
		public bool activeSelf => active;

		public bool activeInHierarchy
		{
			get
			{
				for (Transform t = transform; t is not null; t = t.parent)
					if (!t.gameObject.active)
						return false;
				return true;
			}
		}

		public GameObject(string name)
		{
			this.name = name;
			Engine.objects.Add(this);
			transform = new Transform();
			Attach(transform);
		}

		internal void Attach(Component c)
		{
			c.go = this;
			components.Add(c);
			Engine.comps.Add(c);
		}

		public T AddComponent<T>() where T : Component
		{
			var c = (T)Activator.CreateInstance(typeof(T), true);
			Attach(c);
			if (!Engine.building && activeInHierarchy)
				Engine.Awake(c);
			return c;
		}

		public T GetComponent<T>()
		{
			foreach (var c in components)
				if (c is T t)
					return t;
			return default;
		}

		// Objects that become active in hierarchy get their pending Awakes; those that stop being
		// active lose their coroutines.
		public void SetActive(bool value)
		{
			if (active == value)
				return;
			var tree = new List<GameObject>();
			Collect(this, tree);
			var was = tree.ConvertAll(g => g.activeInHierarchy);
			active = value;
			for (int i = 0; i < tree.Count; i++)
			{
				GameObject g = tree[i];
				if (was[i] && !g.activeInHierarchy)
					Engine.StopRoutines(g);
				else if (!was[i] && !Engine.building)
					foreach (var c in g.components.ToArray())
						if (!c.destroyed && g.activeInHierarchy)
							Engine.Awake(c);
			}
		}

		static void Collect(GameObject g, List<GameObject> into)
		{
			into.Add(g);
			foreach (var child in g.transform.children)
				Collect(child.gameObject, into);
		}
	}
}
