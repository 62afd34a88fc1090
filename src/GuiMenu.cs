/*
 * Main menu screen. At Start it restores the saved ball, environment and mute choice from
 * PlayerPrefs and shows or hides buttons by build type. OnSelectedEvent routes each button by its
 * GUIItem name. Locked balls and the second environment can be previewed. miFinalBallIndex and
 * meActiveEnv hold the last choice the player may actually use, and Play saves and plays those.
 * Purchases go out through ExternalInterfaceHandler and return in OnPurchaseComplete. After Play
 * without a pending tutorial, the end of the exit animation starts the game with music that
 * matches the environment.
 */
using UnityEngine;

public class GuiMenu : GUIItemsManager
{

	public GameObject _Env1;
	public GameObject _Env2;
	public GameObject _Env1Btn;
	public GameObject _Env2Btn;
	public GameObject _SoundOn;
	public GameObject _SoundOff;
	public GameObject _FullVersionButton;
	public GameObject _FullVersionBall;
	public GameObject _FullVersionEnv;

	public Transform _FootBall;
	public Material _FootBallMat;
	public Texture[] _BallTexture;
	public Transform _FootBallBG;

	public GameObject _RemoveAdsButton;
	public GameObject settingsButton;
	public GameObject _ReturnToMenu;
	
	/// <summary>
	/// Set when the IsFullVersionUnlocked key exists or UnLockFullVersion runs. It gates balls from
	/// index 2 upward and the ResidentialHouse environment.
	/// </summary>
	private bool mbIsFullVersion;
	/// <summary>
	/// Ball currently previewed, which may be a locked one.
	/// </summary>
	private int  miBallSelectedIndex;
	
	/// <summary>
	/// Last unlocked ball shown; Play applies and saves this one, not the preview.
	/// </summary>
	private int  miFinalBallIndex; 

	public GameObject _GoGameCenterBtn;
	public GameObject _GoMoreGameBtn;

	
	/// <summary>
	/// Environment Play uses; it stays StreetWall while ResidentialHouse is only previewed without
	/// the full version.
	/// </summary>
	private Environment meActiveEnv;
	/// <summary>
	/// Target of the environment buttons, kept as the opposite of the environment on screen.
	/// </summary>
	private Environment meSwitchEnv;
	private bool mbIsEnv2Unlocked;
	/// <summary>
	/// Set only by Play, so OnExitAnimationCompleted starts a game only after that button and not
	/// after leaving for credits or info.
	/// </summary>
	private bool mbIsClickPlay;

	/// <summary>
	/// Stays true until the InitTutorial key exists; until then Play detours through GuiInfo.
	/// </summary>
	private bool mbIsTutorialOn;

	void Start ()
	{
		Time.timeScale = 1.0f;
		Init();
		ExternalInterfaceHandler.Instance.ExternalBackGroundAds = eEXTERNAL_BackGround_FullAds.Activate;
		ExternalInterfaceHandler.Instance.SendRequest(eEXTERNAL_REQ_TYPE.Hide_Banner_Ads, string.Empty, null);
		
		// Only the presence of the key counts; its value is never read.
		mbIsFullVersion = PlayerPrefs.HasKey("IsFullVersionUnlocked");

		// GetInt returns 0 when the key is missing, so a first run shows ball 0.
		miBallSelectedIndex = PlayerPrefs.GetInt("lastOpenBall");
		_FootBallMat.mainTexture = _BallTexture[miBallSelectedIndex];
		miFinalBallIndex = miBallSelectedIndex;
		_FullVersionBall.SetActive(false);

		_FullVersionEnv.SetActive(false);
	
		_screenManager._Handler._SoundHandler.SetMusic("menu tune");

		mbIsTutorialOn = PlayerPrefs.HasKey("InitTutorial") ? false : true;
		mbIsEnv2Unlocked = true;

		// Invoke looks the method up by its name string, so a rename of SpecialButtons breaks this
		// call without a compile error.
		Invoke( "SpecialButtons" , 0.0f );

		// A stored 0, which is also the value when the key is missing, restores StreetWall; any
		// other value restores ResidentialHouse.
		if(PlayerPrefs.GetInt("lastOpenEnv") == 0 )
		{
			SetEnviroment(Environment.StreetWall);
			meSwitchEnv = Environment.ResidentialHouse;
		}else
		{
			SetEnviroment(Environment.ResidentialHouse);
			meSwitchEnv = Environment.StreetWall;
		}

	
		// 0 means sound on, which is also the default when the key is missing. FreeWithAlphonso
		// builds leave the on/off icons as they are and only set the mute.
		if(PlayerPrefs.GetInt("lastOpenSoundOn") == 0)
		{
			
			if (ExternalInterfaceHandler.Instance.BuildType != eEXTERNAL_Build_Type.FreeWithAlphonso)
			{
				_SoundOn.SetActive(true);
				_SoundOff.SetActive(false);

			}
			_screenManager._Handler._SoundHandler.SetMute(false);
		}else
		{
			
			if (ExternalInterfaceHandler.Instance.BuildType != eEXTERNAL_Build_Type.FreeWithAlphonso)
			{
				_SoundOn.SetActive(false);
				_SoundOff.SetActive(true);

			}
			_screenManager._Handler._SoundHandler.SetMute(true);
		}

	}

	//SPECIAL BUTTONS

	public void SpecialButtons()
	{
		// The remove-ads button is hidden in every build.
		_RemoveAdsButton.SetActive(false);

		// FreeWithAlphonso builds unlock everything and keep the settings button; all other builds
		// hide it.
		if(ExternalInterfaceHandler.Instance.BuildType == eEXTERNAL_Build_Type.FreeWithAlphonso)
		{
			UnLockFullVersion();
		}
		if(ExternalInterfaceHandler.Instance.BuildType != eEXTERNAL_Build_Type.FreeWithAlphonso)
		{
			settingsButton.SetActive(false);
		}
		
		// The unlock button shows only for locked builds other than Premium, Custom and
		// CustomWithQuit. FreeWithAlphonso arrives here already unlocked by the call above.
		if(mbIsFullVersion || ExternalInterfaceHandler.Instance.BuildType == eEXTERNAL_Build_Type.Premium ||
		   ExternalInterfaceHandler.Instance.BuildType == eEXTERNAL_Build_Type.Custom ||
		   ExternalInterfaceHandler.Instance.BuildType == eEXTERNAL_Build_Type.CustomWithQuit)
		{
			_FullVersionButton.SetActive(false);
		}else
		{
			_FullVersionButton.SetActive(true);
		}
		
		
		if(ExternalInterfaceHandler.Instance.BuildType == eEXTERNAL_Build_Type.Premium||
		   ExternalInterfaceHandler.Instance.BuildType == eEXTERNAL_Build_Type.Custom||
		   ExternalInterfaceHandler.Instance.BuildType == eEXTERNAL_Build_Type.CustomWithQuit)
		{
			UnLockFullVersion();
		}
		
		// Custom builds drop the leaderboard and more-games buttons. The quit button shows only in
		// CustomWithQuit.
		if(ExternalInterfaceHandler.Instance.BuildType == eEXTERNAL_Build_Type.Custom||
		   ExternalInterfaceHandler.Instance.BuildType == eEXTERNAL_Build_Type.CustomWithQuit)
		{
			_GoGameCenterBtn.SetActive(false);
			_GoMoreGameBtn.SetActive(false);
		}
		if(ExternalInterfaceHandler.Instance.BuildType == eEXTERNAL_Build_Type.CustomWithQuit)
		{

			_ReturnToMenu.gameObject.SetActive(true);
			
		}else
		{
			
			_ReturnToMenu.gameObject.SetActive(false);
		}

	}

	//COLLIDER EVENTS
	public override void OnSelectedEvent(GUIItem item)
	{
		if (meState != eGUI_ITEMS_MANAGER_STATE.Exiting)
		{
			if (_screenManager != null)
			{	
				
				_screenManager._Handler._SoundHandler.SetSfx("Click");
				
				// Play commits the last unlocked ball, saves the ball and environment, then loads
				// the next screen. While the tutorial is pending it loads GuiInfo first, and
				// userdata names the screen to follow it.
				if(item.name == "Button_Play")
				{
					SetFinalBallTexture(miFinalBallIndex);
					SetEnvLastOpened();
					
					if(mbIsTutorialOn)
					{
						_screenManager.LoadScreen("GuiInfo");
						_screenManager._SelectedEnv = meActiveEnv;
						// StreetWall leads to GuiEmpty, ResidentialHouse to GuiCountDown.
						if(meActiveEnv == Environment.StreetWall )
						{
							_screenManager.userdata = "GuiEmpty";
						}else
						{
							_screenManager.userdata = "GuiCountDown";
						}
					}
					else
					{
						if(meActiveEnv == Environment.StreetWall )
						{
							_screenManager.LoadScreen("GuiEmpty");
						}else
						{
							_screenManager.LoadScreen("GuiCountDown");
						}
						
					}
					
					_FootBall.gameObject.SetActive(false);
					
					mbIsClickPlay = true;
					
				}
				else if(item.name == "ReturnToMenu")
				{
					ExternalInterfaceHandler.Instance.SendRequest( eEXTERNAL_REQ_TYPE.ApplicationQuit ,
					                                              string.Empty ,
					                                              null );
				}
				else if(item.name == "Button_Env1")
				{
					// Both environment buttons toggle to meSwitchEnv, whichever one is pressed.
					SetEnviroment(meSwitchEnv);
				
				}else if(item.name == "Button_Env2")
				{
					
					SetEnviroment(meSwitchEnv);
					
				}
				else if(item.name == "Button_BallArrow1")
				{
					SetBallTexture(false);
				}
				else if(item.name == "Button_BallArrow2")
				{
					SetBallTexture(true);
				}
				else if(item.name == "Button_GameCenter")
				{
					ExternalInterfaceHandler.Instance.SendRequest( eEXTERNAL_REQ_TYPE.Show_Score ,
					                                              string.Empty ,
					                                              new ExternalInterfaceHandler.ReceivedCallBack( SigninStatus ) );
				}
				else if(item.name == "Button_OtherGames")
				{
					
					ExternalInterfaceHandler.Instance.SendRequest( eEXTERNAL_REQ_TYPE.MoreGames ,
					                                              string.Empty ,
					                                              null  );
				}
				else if(item.name == "Button_RemoveAds")
				{
					
					// OnPurchaseComplete matches the same ids: "1" removes ads and "2" unlocks the
					// full version.
					ExternalInterfaceHandler.Instance.SendRequest( eEXTERNAL_REQ_TYPE.InAppNonConsumable ,
					                                              "1" ,
					                                              new ExternalInterfaceHandler.ReceivedCallBack( OnPurchaseComplete  ) );
				}
				else if(item.name == "Button_Credits")
				{
					_screenManager.LoadScreen("GuiCredits");
				}
				else if(item.name == "Button_UnlockFullVersion")
				{
					
					ExternalInterfaceHandler.Instance.SendRequest( eEXTERNAL_REQ_TYPE.InAppNonConsumable ,
					                                              "2" ,
					                                              new ExternalInterfaceHandler.ReceivedCallBack( OnPurchaseComplete  ) );
				}
				else if(item.name == "Button_SoundOn")
				{
					// Icons are swapped before the check below, which then sees _SoundOn hidden
					// and stores 1 (muted).
					_screenManager._Handler._SoundHandler.SetMute(true);
					_SoundOn.SetActive(false);
					_SoundOff.SetActive(true);
					
					if(_SoundOn.activeSelf)
					{
						PlayerPrefs.SetInt("lastOpenSoundOn" , 0);
					}else
					{
					
						PlayerPrefs.SetInt("lastOpenSoundOn" , 1);
					}
					
				}else if(item.name == "Button_SoundOff")
				{
					// Here _SoundOn is shown before the check, so 0 (sound on) is stored.
					_screenManager._Handler._SoundHandler.SetMute(false);
					_SoundOn.SetActive(true);
					_SoundOff.SetActive(false);
					
					
					if(_SoundOn.activeSelf)
					{
						PlayerPrefs.SetInt("lastOpenSoundOn" , 0);
					}else
					{
					
						PlayerPrefs.SetInt("lastOpenSoundOn" , 1);
					}
				}else if(item.name == "Button_info")
				{
				
					// userdata carries the screen to return to, here the menu itself.
					_screenManager.LoadScreen("GuiInfo");
					_screenManager.userdata = "GuiMenu";
				
				}else if(item.name == "Settings")
				{
					
				
						_screenManager.LoadScreen("OptOutPOpUp");
						_screenManager.userdata = "GuiMenu";
				
				}
				
				
				
				
				
			}
		}
	}

	void SigninStatus( eEXTERNAL_REQ_TYPE eRequestType , 
	                  string strRequestedData , string result )
	{


	}

	/// <summary>
	/// Shows one environment object and points meSwitchEnv at the other. ResidentialHouse becomes
	/// active only with the full version. Otherwise it appears under the full-version overlay and
	/// meActiveEnv keeps its old value. For example, on a locked first run meActiveEnv stays at its
	/// default, StreetWall.
	/// </summary>
	void SetEnviroment( Environment pState )
	{
		switch(pState)
		{
		case Environment.StreetWall:
			_Env1.SetActive(true);
			_Env2.SetActive(false);
			meActiveEnv = Environment.StreetWall;
			meSwitchEnv = Environment.ResidentialHouse;
			_FullVersionEnv.SetActive(false);
			break;
		case Environment.ResidentialHouse:
			_Env1.SetActive(false);
			_Env2.SetActive(true);
			meSwitchEnv = Environment.StreetWall;
			
			if(mbIsFullVersion)
			{
				meActiveEnv = Environment.ResidentialHouse;
				_FullVersionEnv.SetActive(false);
			}else
			{
				_FullVersionEnv.SetActive(true);
			}
			
			break;
		}
	}
	/// <summary>
	/// Saves the committed ball. StreetWall is stored as 0 and ResidentialHouse as 1, which matches
	/// the read in Start.
	/// </summary>
	void SetEnvLastOpened()
	{
		PlayerPrefs.SetInt("lastOpenBall" , miFinalBallIndex  );
		if(meActiveEnv == Environment.StreetWall)
		{
			PlayerPrefs.SetInt("lastOpenEnv" , 0);
		}else
		{
			PlayerPrefs.SetInt("lastOpenEnv" , 1);
		}
	}

	/// <summary>
	/// Steps the previewed ball and wraps at both ends: with 5 textures, left from 0 gives 4 and
	/// right from 4 gives 0. Without the full version, index 2 and above shows the locked overlay
	/// and leaves miFinalBallIndex unchanged, so Play falls back to the last free ball.
	/// </summary>
	void SetBallTexture( bool pIsRightArrow )
	{
		if(pIsRightArrow)
		{
			miBallSelectedIndex ++;
		}else
		{
			miBallSelectedIndex --;
		}

		if(miBallSelectedIndex < 0)
		{
			miBallSelectedIndex = _BallTexture.Length - 1;
		}else if(miBallSelectedIndex >= _BallTexture.Length)
		{
			miBallSelectedIndex = 0;
		}

		_FootBallMat.mainTexture = _BallTexture[miBallSelectedIndex];

		if(!mbIsFullVersion && miBallSelectedIndex >= 2)
		{
			_FullVersionBall.SetActive(true);
		}else
		{
			_FullVersionBall.SetActive(false);
			miFinalBallIndex = miBallSelectedIndex;
		}
	}

	/// <summary>
	/// Puts the committed ball back on the material, replacing any locked preview.
	/// </summary>
	void SetFinalBallTexture( int pIndex )
	{
		_FootBallMat.mainTexture = _BallTexture[pIndex];
	}
			
	//PURCHASE CALLBACK	
	void OnPurchaseComplete( eEXTERNAL_REQ_TYPE eRequestType , string strRequestedData , string result )
	{
		
		// Only the exact string "true" counts as success; any other result, including null,
		// changes nothing.
		if(result == "true")
		{
			switch(eRequestType)
			{
			case eEXTERNAL_REQ_TYPE.InAppNonConsumable:

				switch(strRequestedData)
				{
				case "1":

					RemoveAds();

					break;
				case "2":

					UnLockFullVersion();
					break;
				}
				break;
			}
		}
	}

	void RemoveAds()
	{
		PlayerPrefs.SetInt("IsRemoveAds" , 1);
		_RemoveAdsButton.SetActive(false);
	}

	/// <summary>
	/// Persists the unlock, clears every lock overlay and commits the ball being previewed. If
	/// ResidentialHouse is on screen (meSwitchEnv is StreetWall), it becomes the active environment
	/// too.
	/// </summary>
	void UnLockFullVersion()
	{
		PlayerPrefs.SetInt("IsFullVersionUnlocked" , 1);
		
		mbIsFullVersion = true;
		miFinalBallIndex = miBallSelectedIndex; 
		_FullVersionBall.SetActive(false);
		
		_FullVersionEnv.SetActive(false);
		_FullVersionButton.SetActive(false);
		
		if(meSwitchEnv == Environment.StreetWall)
		{
			meActiveEnv = Environment.ResidentialHouse;
		}
	}

	/// <summary>
	/// Starts play only when Play was pressed with the tutorial already done. ResidentialHouse also
	/// unpauses gameplay and uses the night music.
	/// </summary>
	public override void OnExitAnimationCompleted ()
	{
	
		if(!mbIsTutorialOn && mbIsClickPlay)
		{
			_screenManager._Handler.StartGame(meActiveEnv , true );

			if(meActiveEnv == Environment.ResidentialHouse)
			{
				_screenManager._Handler.PauseGamePlay(false);
				_screenManager._Handler._SoundHandler.SetMusic("Night theme");

			}else
			{
				_screenManager._Handler._SoundHandler.SetMusic("Game Tune");
			}
		}
					
	}

	/// <summary>
	/// Back on the menu asks the platform layer to quit the app.
	/// </summary>
	public override void OnBackButton (string pString)
	{
			ExternalInterfaceHandler.Instance.SendRequest(eEXTERNAL_REQ_TYPE.ApplicationQuit , string.Empty , null  );
		
	}
}
