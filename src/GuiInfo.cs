using UnityEngine;

/// <summary>
/// Info screen. Next and back return to the menu when userdata names it; otherwise the tutorial
/// begins in the scene the menu chose.
/// </summary>
public class GuiInfo : GUIItemsManager
{
	void Start ()
	{
		Init();
	}

	public override void OnSelectedEvent(GUIItem item)
	{
		if (meState != eGUI_ITEMS_MANAGER_STATE.Exiting)
		{
			if(item.name == "Button_Next")
			{
				Next();
			}
		}
	}

	public override void OnBackButton (string pString)
	{
		if (meState != eGUI_ITEMS_MANAGER_STATE.Exiting)
		{
			Next();
		}
	}

	void Next()
	{
		if(_screenManager.userdata == "GuiMenu")
		{
			_screenManager.LoadScreen("GuiMenu");
			return;
		}
		// GuiMenu shows the tutorial until this key exists.
		PlayerPrefs.SetInt("InitTutorial" , 1);
		_screenManager.LoadScreen("GuiTutorial");
		_screenManager._Handler.StartGame(_screenManager._SelectedEnv , true);
		if(_screenManager._SelectedEnv == Environment.ResidentialHouse)
		{
			_screenManager._Handler.PauseGamePlay(false);
			_screenManager._Handler._SoundHandler.SetMusic("Night theme");
		}else
		{
			_screenManager._Handler._SoundHandler.SetMusic("Game Tune");
		}
	}
}
