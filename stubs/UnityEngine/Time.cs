// Stand-in for the Unity engine, written for headless runs: Time and Application.
namespace UnityEngine
{
	// Frame clock, advanced by Engine.Step.
	public static class Time
	{
		internal static double now, real;

		public static float deltaTime { get; private set; }
		public static float time => (float)now;
		public static float timeScale { get; set; } = 1f;
		// Real time, which timeScale does not change.
		public static float realtimeSinceStartup => (float)real;

		internal static void Advance(float frame)
		{
			deltaTime = frame * timeScale;
			now += deltaTime;
			real += frame;
		}

		internal static void Reset() { now = real = 0; deltaTime = 0; timeScale = 1f; }
	}

	public static class Application
	{
		public static int targetFrameRate { get; set; } = -1;

		// The scene is rebuilt at the start of the next frame.
		public static void LoadLevel(int index) => Engine.pendingLevel = index;

		public static void Quit() => Engine.HasQuit = true;
	}
}
