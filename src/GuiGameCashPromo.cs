/*
 * A popup with two buttons. Cash play puts the cash-play texture on the shared football material
 * and closes the popup; close only closes it. Closing registers managerExitCallBack and sets the
 * state to Exiting. That callback then asks for banner ads and destroys the popup.
 */
using UnityEngine;

public class GuiGameCashPromo : GUIItemsManager
{
	public Material _FootBallMat;
	public Texture _BallTextureForCashPlay;

	void Start ()
	{

		Init();

	}
	
	public override void OnSelectedEvent(GUIItem item)
	{
		// Clicks are ignored once exiting, so a second press cannot restart the exit.
		if (meState != eGUI_ITEMS_MANAGER_STATE.Exiting)
		{		
			if(item.name == "Button_CashPlay")
			{
				_FootBallMat.mainTexture = _BallTextureForCashPlay;
				DestroyCurrentPopUpManager();
			}

			if(item.name == "Button_Close")
			{
				DestroyCurrentPopUpManager();		
			}

			
		}
	}
	
	private void DestroyCurrentPopUpManager()
	{
		onExitCompleteCallBack = new GUIItemsManager.actionComplete(managerExitCallBack);
		State = eGUI_ITEMS_MANAGER_STATE.Exiting;
	}
	
	private void managerExitCallBack()
	{
		CollectiblesHandler._instance.OnShowBannerAds(false , true);
		Destroy( gameObject );
	}
	
	public override void OnEntryAnimationCompleted ()
	{
		
	}	
}
