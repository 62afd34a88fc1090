/*
 * Spins its object every frame by _RotateSpeed degrees per second on each axis.
 */
using UnityEngine;

public class Rotate : MonoBehaviour {
	public Vector3 _RotateSpeed;
	void Update(){
		transform.Rotate(_RotateSpeed*Time.deltaTime);
	}
}
