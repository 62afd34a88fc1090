using UnityEngine;

public class ResetTransform : MonoBehaviour {
	private Vector3 mvInitPos;
	private Vector3 mvInitAngle;
	//Store a initial positon to reset any object
	void Awake(){
		//store init transform
		mvInitPos = transform.position;
		// Reset restores only this world position and rotation.
		mvInitAngle = transform.eulerAngles;
	}
	//Reset Position
	public void Reset(){
		transform.position=mvInitPos;
		transform.eulerAngles=mvInitAngle;
	}
	public Vector3 GetPos ()
	{
		return mvInitPos;
	}
}
