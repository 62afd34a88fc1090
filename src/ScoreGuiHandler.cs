/*
 * Pools of score popups. Each SetAdd method starts the first inactive ScoreAnimation in its array
 * at the given world position, so popups of one value can overlap up to the pool size. When every
 * entry is busy, the request is dropped. SetWrong uses a single object and ignores calls while it
 * is still showing. ResetAllScoreEffect hides every popup at once, which frees them all.
 */
using UnityEngine;

public class ScoreGuiHandler : MonoBehaviour {

	public GameObject[] _Add1;
	public GameObject[] _Add2;
	public GameObject[] _Add5;
	public GameObject[] _Add10;

	public GameObject _wrong;

	public void SetAdd1( Vector3 pPos  )
	{
		for(int i =0 ; i < _Add1.Length ; i ++)
		{
			// An entry becomes free again when ScoreAnimation deactivates it after its fade.
			if(!_Add1[i].activeSelf)
			{
				_Add1[i].GetComponent<ScoreAnimation>().SetAnimation(pPos);
				break;
			}
		}
	}
	
	public void SetAdd2( Vector3 pPos  )
	{

		for(int i =0 ; i < _Add2.Length ; i ++)
		{
			if(!_Add2[i].activeSelf)
			{
				_Add2[i].GetComponent<ScoreAnimation>().SetAnimation(pPos);
				break;
			}
		}
	}
	
	public void SetAdd5( Vector3 pPos  )
	{
		for(int i =0 ; i < _Add5.Length ; i ++)
		{
			if(!_Add5[i].activeSelf)
			{
				_Add5[i].GetComponent<ScoreAnimation>().SetAnimation(pPos);
				break;
			}
		}
	}
	
	public void SetAdd10( Vector3 pPos  )
	{
		for(int i =0 ; i < _Add10.Length ; i ++)
		{
			if(!_Add10[i].activeSelf)
			{
				_Add10[i].GetComponent<ScoreAnimation>().SetAnimation(pPos);
				break;
			}
		}
	}
	
	public void SetWrong( Vector3 pPos  )
	{
		if(!_wrong.activeSelf)
		{
			_wrong.GetComponent<ScoreAnimation>().SetAnimation(pPos);
		}
	}
	
	public void ResetAllScoreEffect()
	{
		for(int i =0 ; i < _Add1.Length ; i ++)
		{
			_Add1[i].SetActive(false);
		}
		for(int i =0 ; i < _Add2.Length ; i ++)
		{
		
			_Add2[i].SetActive(false);
		}
				
		for(int i =0 ; i < _Add5.Length ; i ++)
		{
		
			_Add5[i].SetActive(false);
		}
				
		for(int i =0 ; i < _Add10.Length ; i ++)
		{
		
			_Add10[i].SetActive(false);
		}
				
		
		_wrong.SetActive(false);

		
	}
	
}
