// Stand-in for the Unity engine, written for headless runs: base object, Instantiate and Destroy.
using System;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
	// Base of every engine object. A destroyed object compares equal to null.
	public class Object
	{
		static int s_nextId;
		internal int id = ++s_nextId;
		internal bool destroyed;

		public virtual string name { get; set; }

		public static bool operator ==(Object a, Object b)
		{
			bool aNull = a is null || a.destroyed, bNull = b is null || b.destroyed;
			if (aNull || bNull)
				return aNull && bNull;
			return ReferenceEquals(a, b);
		}

		public static bool operator !=(Object a, Object b) => !(a == b);

		public override bool Equals(object other) => other is Object o ? this == o : other is null && destroyed;

		public override int GetHashCode() => base.GetHashCode();

		public static Object Instantiate(Object original) => Copy(original, false, default, default);

		public static Object Instantiate(Object original, Vector3 position, Quaternion rotation) => Copy(original, true, position, rotation);

		// A GameObject and its children die at once (the game destroys nothing else).
		public static void Destroy(Object obj)
		{
			// This stub destroys only GameObjects and ignores a component passed in, whereas
			// Unity's Destroy removes that component from its object.
			if (obj is GameObject go && !go.destroyed)
				Engine.DestroyObject(go);
		}

		static Object Copy(Object original, bool placed, Vector3 position, Quaternion rotation)
		{
			// A GameObject, or a component's whole object.
			GameObject src = original as GameObject ?? ((Component)original).gameObject;
			var map = new Dictionary<Object, Object>(ReferenceEqualityComparer.Instance);
			var clones = new List<Component>();
			// The clone keeps the source's parent here; Unity's Instantiate without a parent
			// argument puts the clone at the scene root.
			GameObject root = CloneTree(src, src.transform.parent, map, clones);
			root.name = src.name + "(Clone)";
			if (placed)
			{
				root.transform.position = position;
				root.transform.rotation = rotation;
			}
			foreach (var c in clones)
				Repoint(c, map);
			if (!Engine.building)
				foreach (var c in clones)
					if (!c.destroyed && c.gameObject.activeInHierarchy)
						Engine.Awake(c);
			return map[original];
		}

		static GameObject CloneTree(GameObject src, Transform parent, Dictionary<Object, Object> map, List<Component> clones)
		{
			var go = new GameObject(src.name) { tag = src.tag, layer = src.layer };
			go.active = src.activeSelf;
			Transform t = go.transform;
			t.position = src.transform.position;
			t.eulerAngles = src.transform.eulerAngles;
			t.parent = parent;
			map[src] = go;
			map[src.transform] = t;
			foreach (var c in src.components)
			{
				if (c is Transform)
					continue;
				var k = (Component)c.MemberwiseClone();
				k.id = ++s_nextId;
				k.awoken = k.started = false;
				if (k is MeshFilter mf && mf.mesh is not null)
					mf.mesh = mf.mesh.Copy();
				go.Attach(k);
				map[c] = k;
				clones.Add(k);
			}
			foreach (Transform child in src.transform)
				CloneTree(child.gameObject, t, map, clones);
			return go;
		}

		// Fields (and arrays) that point into the original hierarchy now point to the clone.
		static void Repoint(Component c, Dictionary<Object, Object> map)
		{
			const BindingFlags all = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly;
			for (Type t = c.GetType(); t != typeof(Component); t = t.BaseType)
				foreach (FieldInfo f in t.GetFields(all))
				{
					object v = f.GetValue(c);
					if (v is Object o && map.TryGetValue(o, out Object m))
						f.SetValue(c, m);
					else if (v is Array a && IsSceneType(a.GetType().GetElementType()))
					{
						var copy = Array.CreateInstance(a.GetType().GetElementType(), a.Length);
						for (int i = 0; i < a.Length; i++)
						{
							object e = a.GetValue(i);
							copy.SetValue(e is Object eo && map.TryGetValue(eo, out Object em) ? em : e, i);
						}
						f.SetValue(c, copy);
					}
				}
		}

		static bool IsSceneType(Type t) => typeof(GameObject).IsAssignableFrom(t) || typeof(Component).IsAssignableFrom(t);
	}
}
