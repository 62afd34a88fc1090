// Stand-in for the Unity engine, written for headless runs: graphics and particles, state only.
namespace UnityEngine
{
	public class GUIText : Behaviour
	{
		public string text { get; set; } = "";
	}

	public class GUITexture : Behaviour
	{
		public Color color { get; set; } = new Color(0.5f, 0.5f, 0.5f, 0.5f);
	}

	public static class GUILayout
	{
		// Nothing is drawn.
		public static void Label(string text) { }
	}

	public class Texture : Object { }

	public class Material : Object
	{
		public Texture mainTexture { get; set; }
		public Color color { get; set; } = new Color(1, 1, 1, 1);

		public Material() { }
	}

	public class Renderer : Component
	{
		Material m_own;

		public Material sharedMaterial { get; set; }

		// The first read swaps in a copy of sharedMaterial that this renderer alone uses.
		public Material material => m_own != null && m_own == sharedMaterial ? m_own
			: (m_own = sharedMaterial = new Material { name = sharedMaterial.name, mainTexture = sharedMaterial.mainTexture, color = sharedMaterial.color });
	}

	public class Mesh : Object
	{
		public Vector3[] vertices { get; set; } = new Vector3[0];
		public Color[] colors { get; set; } = new Color[0];

		internal Mesh Copy() => new Mesh { name = name, vertices = (Vector3[])vertices.Clone(), colors = (Color[])colors.Clone() };
	}

	public class MeshFilter : Component
	{
		public Mesh mesh { get; set; }
	}

	public class ParticleEmitter : Component
	{
		public bool emit { get; set; } = true;
	}

	// Stopped until Play; then plays for duration seconds of scaled time.
	public class ParticleSystem : Component
	{
		float m_left;

		public float duration { get; set; } = 1f;
		public bool isStopped { get; private set; } = true;

		public void Play() { isStopped = false; m_left = duration; }

		void Update()
		{
			if (!isStopped && (m_left -= Time.deltaTime) <= 0)
				isStopped = true;
		}
	}
}
