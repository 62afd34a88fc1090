/*
 * Reuses the first stopped particle system in the pool to play dust at a point; if none is
 * stopped, nothing plays.
 */
using UnityEngine;

public class FootBallDustEffect : MonoBehaviour {

	public ParticleSystem[] _FootBallDust;

	public void SetFootaBallDust(Vector3 pPos){

		for (int i = 0; i < _FootBallDust.Length; i++) {
			if (_FootBallDust [i].isStopped) {
				_FootBallDust [i].gameObject.transform.position = pPos;
				_FootBallDust [i].Play ();
				break;
			}
		}
	}
}
