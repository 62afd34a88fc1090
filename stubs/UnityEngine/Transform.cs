// Stand-in for the Unity engine, written for headless runs: Transform.
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine
{
	// Position and rotation in world space (a parent does not move its children), and the hierarchy.
	public class Transform : Component, IEnumerable
	{
		internal readonly List<Transform> children = new List<Transform>();
		Transform m_parent;
		Vector3 m_euler;

		public Vector3 position { get; set; }

		// Kept within 0..360 like the engine's.
		public Vector3 eulerAngles
		{
			get => m_euler;
			set => m_euler = new Vector3(Wrap(value.x), Wrap(value.y), Wrap(value.z));
		}

		public Quaternion rotation
		{
			get => Quaternion.Euler(m_euler);
			set => eulerAngles = value.eulerAngles;
		}

		public Transform parent
		{
			get => m_parent;
			set
			{
				m_parent?.children.RemoveAll(t => ReferenceEquals(t, this));
				m_parent = value;
				value?.children.Add(this);
			}
		}

		public int childCount => children.Count;

		public Transform GetChild(int index) => children[index];

		public void Rotate(Vector3 eulers) => eulerAngles = m_euler + eulers;

		public void Translate(float x, float y, float z) => position += new Vector3(x, y, z);

		// Direct children; a copy, so the loop body may reparent.
		public IEnumerator GetEnumerator() => children.ToArray().GetEnumerator();

		static float Wrap(float a)
		{
			a %= 360f;
			return a < 0 ? a + 360f : a;
		}
	}
}
