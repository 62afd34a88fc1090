using UnityEngine;

/// <summary>
/// After a fire kick, emits the trail for mfMaxTime seconds of scaled time, then runs the callback
/// once.
/// </summary>
public class FootBallTrailEffect : MonoBehaviour {
	public ParticleEmitter _ParticalEmitor;
	private float mfMaxTime=1f;
	private float mfCount;
	private bool mbStartEffect;//call to start effect  
	private ReviverCallBack mCallBack;
	void Start(){
		_ParticalEmitor.emit = false;
	}
	/// <summary>
	/// Sets the foot ball trail.
	/// </summary>
	public void SetFootBallTrail(ReviverCallBack pCallBack){
		// A new call restarts the timer and replaces any pending callback.
		_ParticalEmitor.emit = true;
		mfCount = 0f;
		mbStartEffect = true;
		mCallBack = pCallBack;
	}
	/// <summary>
	/// timer to disable game effect
	/// </summary>
	void Update(){
		if (mbStartEffect) {	
			mfCount+=Time.deltaTime;
			if(mfCount>=mfMaxTime){
			_ParticalEmitor.emit = false;
			mbStartEffect=false;
				if(mCallBack !=null){
					mCallBack();
					mCallBack=null;
				}
			}
		}

	}

	public delegate void ReviverCallBack();
}
