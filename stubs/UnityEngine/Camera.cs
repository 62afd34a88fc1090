// Stand-in for the Unity engine, written for headless runs: Camera.
using System;

namespace UnityEngine
{
	// A perspective camera at transform.position looking down +z (its rotation is ignored).
	public class Camera : Behaviour
	{
		public float fieldOfView { get; set; } = 60f;
		public float aspect { get; set; } = 1.5f;

		// The first active camera tagged "MainCamera", else the first active camera.
		public static Camera main
		{
			get
			{
				Camera first = null;
				foreach (var c in Engine.comps)
					if (c is Camera cam && cam.enabled && !cam.destroyed && cam.gameObject.activeInHierarchy)
					{
						if (cam.tag == "MainCamera")
							return cam;
						first ??= cam;
					}
				return first;
			}
		}

		// x and y from 0 to 1 across the view; z is the depth in front of the camera.
		public Vector3 WorldToViewportPoint(Vector3 position)
		{
			Vector3 rel = position - transform.position;
			float tan = MathF.Tan(fieldOfView * MathF.PI / 360f);
			return new Vector3(0.5f + rel.x / (2 * rel.z * tan * aspect), 0.5f + rel.y / (2 * rel.z * tan), rel.z);
		}
	}
}
