/*
 * Pause screen. At Start it shows the current and best score, and it offers resume, restart and
 * menu. Resume and back both load GuiCountDown. Restart restarts the game in the selected
 * environment, and menu loads GuiMenu. The flags set by restart and menu decide, once the exit
 * animation ends, whether a full-screen ad is requested and whether gameplay stops. While
 * mbCrossPromotion is set, clicks and back are ignored.
 */
using UnityEngine;

public class GuiPause : GUIItemsManager
{

	public GUIText  _Score;
	public GUIText _HighScore;

	private bool mbmenu;

	private bool mbIsMainMenu;

	private bool mbCrossPromotion;
	private bool mbrestart;

	// Use this for initialization
	void Start () {
	
		Init();
		ExternalInterfaceHandler.Instance.ExternalBackGroundAds = eEXTERNAL_BackGround_FullAds.Activate;
		ExternalInterfaceHandler.Instance.SendRequest(eEXTERNAL_REQ_TYPE.Hide_Banner_Ads , string.Empty , null );
		int iscore = 0;
		int ihscore = 0;
	
		// Both values start at 0 and are filled through the out parameters.
		_screenManager._Handler._GuiHandler.GetScoreHighScore(out iscore , out ihscore);
		
		_Score.text = iscore.ToString();
		_HighScore.text = ihscore.ToString();
	
	}

	public override void OnEntryAnimationCompleted ()
	{


	}

	
	//COLLIDER EVENTS
	public override void OnSelectedEvent(GUIItem item)
	{
		if (meState != eGUI_ITEMS_MANAGER_STATE.Exiting)
		{
			if (_screenManager != null)
			{
				// Checked before the click sound, so blocked clicks stay silent.
				if(mbCrossPromotion)
				{
					return;
				}
					
				_screenManager._Handler._SoundHandler.SetSfx("Click");
				
				if(item.name == "Button_Resume")
				{
					_screenManager.LoadScreen("GuiCountDown");
				} 
				else if(item.name == "Button_Restart")
				{
					
					CrossPromotionRestart();
					
				}
				else if(item.name == "Button_menu")
				{
					
					CrossPromotionMenu();
				}
			}
		}
	}
	
	public void CrossPromotionRestart()
	{
		mbrestart = true;
		_screenManager.LoadScreen("GuiCountDown");

		_screenManager._Handler.StartGame(_screenManager._Handler._SelectedEnv , false );

		_screenManager._Handler.PauseGamePlay(false);

	}
	
	public void CrossPromotionMenu()
	{
		mbIsMainMenu = true;
		_screenManager.LoadScreen("GuiMenu");
		_screenManager._Handler.PauseGamePlay(false);

	}
	
	public override void OnBackButton (string pString)
	{
		if(mbCrossPromotion)
		{
			return;
		}
	
		_screenManager.LoadScreen("GuiCountDown");
	}

	public override void OnExitAnimationCompleted ()
	{
		// Menu takes precedence if both flags are set; resume sets neither, so no ad follows it.
		if(mbIsMainMenu)
		{
			ExternalInterfaceHandler.Instance.SendRequest(eEXTERNAL_REQ_TYPE.Show_FullScreen_Ads , "2" ,null);
			_screenManager._Handler.StopGamePlay();
		}else if(mbrestart)
		{
			ExternalInterfaceHandler.Instance.SendRequest(eEXTERNAL_REQ_TYPE.Show_FullScreen_Ads , "2" ,null);
		}
	}


}
