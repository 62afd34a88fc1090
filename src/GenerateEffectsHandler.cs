/*
 * Hides itself at Start; SetEffect restarts each EffectAlpha in the array, and each one
 * reactivates its own parent.
 */
using UnityEngine;

public class GenerateEffectsHandler : MonoBehaviour
{

	public EffectAlpha[] _Effects;


	void Start ()
	{
		gameObject.SetActive(false);
	}


	public void SetEffect()
	{
		
		for(int i = 0; i < _Effects.Length ; i++)
		{
			_Effects[i].StartEffect();
			
		}
		
	}

}
