// Stand-in for the platform services bridge (ads, billing, sign-in, scores, notifications, quit),
// which only exists on a phone. It records every request and answers at once; billing answers
// unpaid unless a test's own call sets it paid.
using System.Collections.Generic;
using UnityEngine;

public enum eEXTERNAL_REQ_TYPE
{
	InitExternalSDK,
	Initialize,
	SignIn,
	Show_Banner_Ads,
	Hide_Banner_Ads,
	Show_FullScreen_Ads,
	Send_Score,
	Show_Score,
	MoreGames,
	InAppNonConsumable,
	ApplicationQuit,
}

public enum eEXTERNAL_BackGround_FullAds
{
	Activate,
}

public enum eEXTERNAL_Build_Type
{
	Free,
	FreeWithAlphonso,
	Premium,
	Custom,
	CustomWithQuit,
}

public class ExternalInterfaceHandler
{
	public delegate void ReceivedCallBack(eEXTERNAL_REQ_TYPE reqType , string requestedId , string receivedStatus);

	private static ExternalInterfaceHandler mInstance;
	public static ExternalInterfaceHandler Instance
	{
		get
		{
			if(mInstance == null)
			{
				mInstance = new ExternalInterfaceHandler();
			}
			return mInstance;
		}
	}

	public eEXTERNAL_Build_Type BuildType = eEXTERNAL_Build_Type.Free;
	public eEXTERNAL_BackGround_FullAds ExternalBackGroundAds;
	public List<string> _Sent = new List<string>();
	private bool mbPurchasePaid;

	/// <summary>
	/// Only a test calls this; nothing in the game or the example does.
	/// </summary>
	public void SetPurchasePaid(bool pPaid)
	{
		mbPurchasePaid = pPaid;
	}

	public void SendRequest(eEXTERNAL_REQ_TYPE pType , string pData , ReceivedCallBack pCallBack)
	{
		_Sent.Add(pData == string.Empty ? pType.ToString() : pType + " " + pData);
		if(pType == eEXTERNAL_REQ_TYPE.ApplicationQuit)
		{
			Application.Quit();
		}
		if(pCallBack != null)
		{
			bool bPaid = pType == eEXTERNAL_REQ_TYPE.InAppNonConsumable && mbPurchasePaid;
			pCallBack(pType , pData , bPaid ? "true" : "false");
		}
	}

	public void SendNotification(int pId , int pDelay , string pTitle , string pMessage , Color32 pColor , bool pSound , bool pVibrate , bool pLights , string pBigIcon , NotificationExecuteMode pMode)
	{
		_Sent.Add("Notification " + pId + " in " + pDelay + " s: " + pTitle);
	}
}
