/*
 * Boot screen. It loads GuiMenu at once, then after three seconds initializes the platform layer
 * and requests sign-in. The sign-in callback loads scene index 1 and schedules a local
 * notification. Initialize is sent again when the exit animation ends.
 */
using UnityEngine;

public class LoadingGUIItemsManager : GUIItemsManager
{

	void Start ()
	{
		Init();
		_screenManager.LoadScreen("GuiMenu");
		ExternalInterfaceHandler.Instance.SendRequest(eEXTERNAL_REQ_TYPE.Hide_Banner_Ads , string.Empty , null  );
		Invoke( "LoadGamePlay" , 3.0f );
	}
	
	void LoadGamePlay()
	{

		ExternalInterfaceHandler.Instance.SendRequest(eEXTERNAL_REQ_TYPE.Initialize , string.Empty , null  );

		ExternalInterfaceHandler.Instance.SendRequest(eEXTERNAL_REQ_TYPE.SignIn , string.Empty , new ExternalInterfaceHandler.ReceivedCallBack( SignInCallBack )  );


	}
	void SignInCallBack( eEXTERNAL_REQ_TYPE reqType  , string requestedId , string receivedStatus )
	{
		// receivedStatus is not checked, so any sign-in outcome moves on to scene 1.
		Application.LoadLevel(1);

		ExternalInterfaceHandler.Instance.SendNotification(1 , 10 , "Crowd is waiting for you to Cheer!!" , "Get back and Hit SIX!!" , new Color32(255,68,68,255) , true , false ,true , string.Empty , NotificationExecuteMode.Inexact);

	}

	public override void OnExitAnimationCompleted ()
	{
		ExternalInterfaceHandler.Instance.SendRequest(eEXTERNAL_REQ_TYPE.Initialize , string.Empty ,null);

	}
	
	
}
