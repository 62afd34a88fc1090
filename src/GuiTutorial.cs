/*
 * Tutorial screen. At Start it hands its text label and OnFinalEvent to the football script, and
 * Skip shows until that callback swaps it for Play. Either button disables the tutorial, starts
 * the game in the selected environment and loads the countdown.
 */
using UnityEngine;

public class GuiTutorial : GUIItemsManager
{

	public GameObject _SkipBtn;
	public GameObject _PlayBtn;

	public GUIText _TutorialText;
	// Use this for initialization
	void Start () {
	
		Init();

		_PlayBtn.SetActive(false);
		_SkipBtn.SetActive(true);

		_screenManager._Handler._FootBallScript.SetTutorial(_TutorialText , OnFinalEvent);
	}

	void OnFinalEvent()
	{
		_PlayBtn.SetActive(true);
		_SkipBtn.SetActive(false);

	}
	
	//COLLIDER EVENTS
	public override void OnSelectedEvent(GUIItem item)
	{
		if (meState != eGUI_ITEMS_MANAGER_STATE.Exiting)
		{
			if (_screenManager != null)
			{		
		
				
				
				// Skip and Play act the same; Play is visible only after OnFinalEvent.
				if(item.name == "Button_Skip" || item.name == "Button_Play")
				{
					_screenManager._Handler._FootBallScript.DisableTutorial();
					_screenManager._Handler.StartGame(_screenManager._Handler._SelectedEnv , false);
		
					_screenManager.LoadScreen("GuiCountDown");
				}
				
				
			}
		}
	}
	
	public override void OnEntryAnimationCompleted ()
	{
	
	}
	
	public override void OnExitAnimationCompleted ()
	{


	}
	
	
	public override void OnBackButton (string pString)
	{
		// Back does nothing on this screen, even when settled.
		if(meState == eGUI_ITEMS_MANAGER_STATE.Settled && _screenManager != null )
		{

		}
	}
}
