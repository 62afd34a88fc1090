// Stand-in for the Unity engine, written for headless runs: Input, fed by Engine.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
	public enum KeyCode
	{
		Escape = 27,
	}

	// Mouse and keys of the current frame; "down" and "up" last one frame.
	public static class Input
	{
		internal static readonly bool[] down = new bool[3], up = new bool[3];
		internal static readonly HashSet<KeyCode> keysDown = new HashSet<KeyCode>();

		public static Vector3 mousePosition { get; internal set; }

		public static bool GetMouseButtonDown(int button) => down[button];
		public static bool GetMouseButtonUp(int button) => up[button];
		public static bool GetKeyDown(KeyCode key) => keysDown.Contains(key);

		internal static void EndFrame()
		{
			Array.Clear(down);
			Array.Clear(up);
			keysDown.Clear();
		}

		internal static void Reset()
		{
			EndFrame();
			mousePosition = Vector3.zero;
		}
	}
}
