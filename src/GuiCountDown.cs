using UnityEngine;

/// <summary>
/// In-game screen: shows score and clock, counts 3-2-1 on real time (the game may be paused), then
/// unpauses. Pause and back pause the game and open GuiPause.
/// </summary>
public class GuiCountDown : GUIItemsManager
{
	public GUIText _Score;
	public GUIText _TimeCount;
	public GUIText _CountDownText;

	private bool mbCounting;
	private float mfEndTime;

	void Start ()
	{
		Init();
		_screenManager._Handler.SetGuiText(_Score , _TimeCount);
		mfEndTime = Time.realtimeSinceStartup + 3.0f;
		mbCounting = true;
		_CountDownText.text = "3";
	}

	protected override void Update ()
	{
		base.Update();
		if(mbCounting)
		{
			if(Time.realtimeSinceStartup < mfEndTime)
			{
				_CountDownText.text = ((int)(mfEndTime - Time.realtimeSinceStartup) + 1).ToString();
			}
			else
			{
				mbCounting = false;
				_CountDownText.text = string.Empty;
				_screenManager._Handler.PauseGamePlay(false);
			}
		}
	}

	public override void OnSelectedEvent(GUIItem item)
	{
		if (meState != eGUI_ITEMS_MANAGER_STATE.Exiting)
		{
			if(item.name == "Button_Pause")
			{
				PauseGame();
			}
		}
	}

	public override void OnBackButton (string pString)
	{
		PauseGame();
	}

	void PauseGame()
	{
		_screenManager._Handler.PauseGamePlay(true);
		_screenManager.LoadScreen("GuiPause");
	}
}
