/// <summary>
/// Credits screen; Back and the back key return to the menu.
/// </summary>
public class GuiCredits : GUIItemsManager
{
	void Start ()
	{
		Init();
	}

	public override void OnSelectedEvent(GUIItem item)
	{
		if (meState != eGUI_ITEMS_MANAGER_STATE.Exiting)
		{
			if(item.name == "Button_Back")
			{
				_screenManager.LoadScreen("GuiMenu");
			}
		}
	}

	public override void OnBackButton (string pString)
	{
		if (meState != eGUI_ITEMS_MANAGER_STATE.Exiting)
		{
			_screenManager.LoadScreen("GuiMenu");
		}
	}
}
