/*
 * Blob shadow. At Start it spawns one copy of the prefab. Each frame it casts a ray from the light
 * position toward this object and places the copy on the first surface hit within
 * _MaxShadowHeight. The copy is lifted along the surface normal by _ShadowHoverHeight and turned
 * to face into the surface. With _StaticHeight the shadow is only switched on or off; otherwise
 * its alpha falls as the object rises above the hit point. mbVisible remembers the last state, so
 * switching happens only on a change.
 */
using UnityEngine;

public class ShadowScript : MonoBehaviour {
	
	public GameObject _ShadowPrefab;

	public GameObject _LightSource;
	
	/// <summary>
	/// -1 sets every bit, so by default all layers can be hit.
	/// </summary>
	public LayerMask _LayerMask = -1;
	
	public Vector3 _LightSourcePos = new Vector3( 0 , 0 , 0 );
	
	public float _ShadowHoverHeight = 0.2f;
	public float _MaxShadowHeight = 10.0f;
	
	public bool _StaticHeight = true ;
	
	private Material mMat;
	
	private GameObject mShadowObject;
	
	private Vector3 mShadowPosition = new Vector3( 0 , 0 , 0 );
	
	private Color mColor = new Color( 1.0f ,1.0f , 1.0f , 1.0f );
	
	private Ray mRay = new Ray();
	private RaycastHit mRaycastHit = new RaycastHit();
	
	
	private bool mbVisible = true;
	
	
	
	
	private Vector3 tDownDirection = new Vector3(0.0f , -1f , 0.0f);
	
	private Vector3 tTempPosition = new Vector3(0.0f , 0.0f , 0.0f);
	private Vector3 tReverseNormal = new Vector3(0.0f , 0.0f , 0.0f );
	// Use this for initialization
	void Start () {
	
		if(_LightSource != null)
		{
			// An assigned light object overrides the inspector position, here and again every
			// frame.
			_LightSourcePos = _LightSource.transform.position;
		}
	
		mShadowObject = Instantiate( _ShadowPrefab , transform.position , _ShadowPrefab.transform.rotation ) as GameObject;
		
		// material is this shadow's own copy, so its alpha leaves the asset and other shadows alone.
		mMat = mShadowObject.GetComponent<Renderer>().material;
		mMat.color = mColor;
	}
	
	// Update is called once per frame
	void Update () {
	
		if(_LightSource != null)
		{
			_LightSourcePos = _LightSource.transform.position;
		}
	
		mShadowPosition = transform.position;
		
		
		
		mRay.origin = _LightSourcePos;
		
		// Ray normalizes its direction, so only the heading matters; the cast reaches
		// _MaxShadowHeight from the light itself, not from this object.
		tDownDirection.Set( mShadowPosition.x - _LightSourcePos.x , mShadowPosition.y - _LightSourcePos.y , mShadowPosition.z - _LightSourcePos.z ); 
		mRay.direction = tDownDirection;
		
		float newTransparency = _MaxShadowHeight;
		
		if(Physics.Raycast( mRay , out mRaycastHit , _MaxShadowHeight , _LayerMask ) )
		{
			// Height above the hit as a fraction of _MaxShadowHeight: 2 units up with a maximum of
			// 10 gives 0.2, so the alpha below becomes 0.8.
			newTransparency = (Mathf.Abs( transform.position.y - mRaycastHit.point.y ) / _MaxShadowHeight);
			
			
			
			
			
			
			tTempPosition = mRaycastHit.point;
			
			tReverseNormal = mRaycastHit.normal;
			
			
			
			// On the first hit after a miss, static mode reactivates the object. Fading mode
			// restores mColor, whose alpha the block below recomputes.
			if(!mbVisible )
			{
				mbVisible = true;
				if(_StaticHeight)
				{
					mShadowObject.SetActive(true);
				}else
				{
					mMat.color = mColor;
				}
			}
			
			if(!_StaticHeight )
			{	
				float fAlpha = 1.0f - newTransparency;
				mColor.a = fAlpha;
				mMat.color = mColor;
			}
			
			
			
			// The hover offset keeps the quad just off the surface; for example 0.2 up from a
			// floor with an upward normal.
			tTempPosition.Set(tTempPosition.x + (tReverseNormal.x * _ShadowHoverHeight) , 
			tTempPosition.y + (tReverseNormal.y * _ShadowHoverHeight) , 
			tTempPosition.z + (tReverseNormal.z * _ShadowHoverHeight) );
			mShadowObject.transform.position = tTempPosition;
			
			
			// The flipped normal makes LookRotation aim the shadow's forward axis into the
			// surface.
			tReverseNormal.Set(tReverseNormal.x * -1.0f , 
						tReverseNormal.y * -1.0f , 
						tReverseNormal.z * -1.0f);
			mShadowObject.transform.rotation = Quaternion.LookRotation(tReverseNormal);
			
		}else 
		{
			
			// On a miss the shadow is hidden once: disabled in static mode, or made fully
			// transparent in fading mode.
			if(mbVisible )
			{
				mbVisible = false;
				if(_StaticHeight)
				{
					mShadowObject.SetActive(false);
				}else
				{
					mColor.a = 0;
					mMat.color = mColor;
				}
			}
			
			
			
		}
	}
}
