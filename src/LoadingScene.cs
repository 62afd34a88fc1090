/*
 * Scene loader. At Start it sends InitExternalSDK and hides banners. Three seconds later it
 * initializes and signs in, and the sign-in callback loads scene 1. CrossPromotionAds is a second
 * route to scene 1, passing NextScene as the cross-promotion callback.
 */
using UnityEngine;

public class LoadingScene : GUIItemsManager {

	void Start ()
	{

		ExternalInterfaceHandler.Instance.SendRequest( eEXTERNAL_REQ_TYPE.InitExternalSDK , string.Empty , null  );
		// Invoke finds LoadGame by its name string, so a rename breaks this without a compile
		// error.
		Invoke( "LoadGame" , 3.0f );
		ExternalInterfaceHandler.Instance.SendRequest(eEXTERNAL_REQ_TYPE.Hide_Banner_Ads , string.Empty , null  );

		
	}
	
	
	void LoadGame()
	{
		
		ExternalInterfaceHandler.Instance.SendRequest( eEXTERNAL_REQ_TYPE.Initialize , string.Empty , null  );
		
		ExternalInterfaceHandler.Instance.SendRequest(eEXTERNAL_REQ_TYPE.SignIn , string.Empty , new ExternalInterfaceHandler.ReceivedCallBack( SignInCallBack )  );
		
		
	}
	
	void SignInCallBack( eEXTERNAL_REQ_TYPE reqType  , string requestedId , string receivedStatus )
	{
		
		Application.LoadLevel(1);	
		

	}
	
	
	
	void CrossPromotionAds()
	{
		//you can also pass any callback to trigger after the cross promoted ads is clicked
		CrossPromotionAppsHandler.Instance.GetPromotedApp( false , new CrossPromotionCallBack( NextScene )  );
	}

	void NextScene()
	{
		Application.LoadLevel(1);
	}
}
