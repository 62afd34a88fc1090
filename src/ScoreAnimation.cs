/*
 * Floating score popup. SetAnimation places the GUITexture just above a world point, in viewport
 * space, at full opacity. Update then fades it out linearly over mfCountMax seconds while it
 * drifts upward, and finally deactivates it. The inactive state is what marks it free for
 * ScoreGuiHandler to reuse.
 */
using UnityEngine;

public class ScoreAnimation : MonoBehaviour {

	private bool mbStartAni;

	private float mfCount;
	
	private float mfCountMax = 1.0f;

	private Camera mMainCam;
	private GUITexture mgThisGui;
	private Transform mtThisTransForm;

	private Vector3 mvAssignPos = Vector3.zero;

	private Color _color;

	private float _speed = 0.07f;

	void Awake ()
	{
		mMainCam = Camera.main;
		mgThisGui = gameObject.GetComponent< GUITexture >();
		mtThisTransForm = transform;
		_color = mgThisGui.color;
		// Awake caches the references before hiding, so SetAnimation works while the object is
		// inactive.
		gameObject.SetActive(false);
	}


	public void SetAnimation( Vector3 pPos  )
	{
		mfCount = 0;
		gameObject.SetActive(true);
		mbStartAni = true;
		pPos.y += 0.6f;
		// GUITexture positions are in viewport units, 0 to 1 across the screen, so the world point
		// is converted.
		mvAssignPos = mMainCam.WorldToViewportPoint(pPos);
		mtThisTransForm.position = mvAssignPos;
		_color.a = 1;

		mgThisGui.color = _color;
	}

	// Update is called once per frame
	void Update () {
	
		if(mbStartAni)
		{
			mfCount += Time.deltaTime;

			// For example, after 0.25 s alpha is 0.75; it reaches 0 at one second and the object
			// hides on the next frame past that.
			_color.a = 1.0f - (mfCount / mfCountMax);
			 mgThisGui.color = _color;
			mtThisTransForm.Translate(0 , _speed * Time.deltaTime , 0);

			if(mfCount > mfCountMax)
			{
				gameObject.SetActive(false);
			}
		}
	}
}
