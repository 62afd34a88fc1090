using UnityEngine;

/// <summary>
/// Rebuilds the street: the children SetEnvioment hid reappear one by one on real time, since the
/// game is paused meanwhile, with the glow; then the handler goes on with AfterLoadingEffect.
/// </summary>
public class loadEffect : MonoBehaviour
{
	public FootBallHandler _Handler;
	public GenerateEffectsHandler _GenerateEffects;
	public float _Delay = 0.15f;

	private bool mbStartEffect;
	private int miChild;
	private float mfNextTime;

	public void SetLoadEffect()
	{
		_GenerateEffects.SetEffect();
		miChild = 0;
		mfNextTime = Time.realtimeSinceStartup + _Delay;
		mbStartEffect = true;
	}

	void Update ()
	{
		if(mbStartEffect && Time.realtimeSinceStartup >= mfNextTime)
		{
			Transform pStreet = _Handler._Enviroment1.transform;
			if(miChild < pStreet.childCount)
			{
				pStreet.GetChild(miChild).gameObject.SetActive(true);
				miChild++;
				mfNextTime = Time.realtimeSinceStartup + _Delay;
			}
			else
			{
				mbStartEffect = false;
				_Handler.AfterLoadingEffect();
			}
		}
	}
}
