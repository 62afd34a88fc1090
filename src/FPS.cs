/*
 * Measures the frame rate on the real-time clock. Update counts frames and recomputes fps about
 * every updateInterval seconds, and OnGUI draws the value with two decimals.
 */
using UnityEngine;

public class FPS : MonoBehaviour
{
	private float lastInterval;
	private int frames;
	public float fps;

	public float updateInterval = 0.5f;

	void Start ()
	{
		lastInterval = Time.realtimeSinceStartup;
		frames = 0;
	}

	void Update ()
	{
		++frames;
		float timeNow = Time.realtimeSinceStartup;
		if (timeNow > lastInterval + updateInterval) {
			// For example, 31 frames over 0.52 real seconds gives an fps of about 59.6; the
			// counter then restarts.
			fps = frames / (timeNow - lastInterval);
			frames = 0;
			lastInterval = timeNow;
		}
	}

	void OnGUI ()
	{
		GUILayout.Label (fps.ToString ("f2"));
	}
}
