/*
 * Spins this object and fades every vertex colour of its mesh from zero up to one and back down,
 * then hides its parent once the value drops below zero. StartEffect reactivates the parent and
 * resets the fade, and Update drives it each frame. Awake must run first so the colour buffer
 * exists.
 */
using UnityEngine;

public class EffectAlpha : MonoBehaviour {
	
	public Vector3 _Speed;
	
	private Color _Color = new Color( 0 ,0,0,0 );
	
	private Color[] mColors;
	
	private Mesh mMesh;

	private float mfCount;
	
	private int mDir = 1;
	
	// Use this for initialization
	void Awake ()
	{
		mMesh = gameObject.GetComponent< MeshFilter >().mesh;
		mColors = new Color[mMesh.vertices.Length];
	}
	
	public void StartEffect()
	{
		gameObject.transform.parent.gameObject.SetActive(true);
		
		mfCount = 0;
		mDir = 1;
		_Color.r = 0;
		_Color.g = 0;
		_Color.b = 0;
		_Color.a = 0;
		
		for(int i =0; i < mMesh.vertices.Length ; i++)
		{
			mColors[i] = _Color;
		}
		
		mMesh.colors = mColors;
	}
	
	// Update is called once per frame
	void Update () {
		
		transform.Rotate( _Speed * Time.deltaTime );
		
		// Rises by deltaTime until the flip at 1, then falls the same way; at 60 fps each frame
		// moves about 0.0167.
		mfCount += mDir * Time.deltaTime;
		
		_Color.r = mfCount;
		_Color.g = mfCount;
		_Color.b = mfCount;
		_Color.a = mfCount;
		
		for(int i =0; i < mMesh.vertices.Length ; i++)
		{
			mColors[i] = _Color;
		}
		
		
		mMesh.colors = mColors;
		
		if(mfCount >= 1.0f)
		{
			mfCount = 1.0f;
			mDir = -1;
		}
		
		// Reachable only on the way down, so the parent hides roughly two seconds after
		// StartEffect.
		if(mfCount < 0.0f)
		{
			gameObject.transform.parent.gameObject.SetActive(false);
		}
	}
}
