using UnityEngine;

/// <summary>
/// Holds the play mode and the collectibles of both yards, and brings the banner back.
/// </summary>
public class CollectiblesHandler : MonoBehaviour
{
	public static CollectiblesHandler _instance;
	public PlayModeType _emPlayModeType;
	public GameObject[] _Collectibles;

	void Awake ()
	{
		_instance = this;
	}

	/// <summary>
	/// Every collectible hidden by a hit shows again.
	/// </summary>
	public void ResetCollectibles()
	{
		for(int i = 0; i < _Collectibles.Length; i++)
		{
			_Collectibles[i].SetActive(true);
		}
	}

	public void OnShowBannerAds(bool pHide , bool pShow)
	{
		if(pHide)
		{
			ExternalInterfaceHandler.Instance.SendRequest(eEXTERNAL_REQ_TYPE.Hide_Banner_Ads , string.Empty , null);
		}
		if(pShow)
		{
			ExternalInterfaceHandler.Instance.SendRequest(eEXTERNAL_REQ_TYPE.Show_Banner_Ads , string.Empty , null);
		}
	}
}
