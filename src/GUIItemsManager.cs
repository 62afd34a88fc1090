using UnityEngine;

/// <summary>
/// A screen and its buttons. It settles on its first frame; once set to Exiting it finishes on
/// a later frame with OnExitAnimationCompleted, then onExitCompleteCallBack, then hides.
/// </summary>
public class GUIItemsManager : MonoBehaviour
{
	public ScreenManager _screenManager;
	public eGUI_ITEMS_MANAGER_STATE meState;
	public actionComplete onExitCompleteCallBack;

	public delegate void actionComplete();

	public eGUI_ITEMS_MANAGER_STATE State
	{
		get{ return meState; }
		set{ meState = value; }
	}

	/// <summary>
	/// Joins the screen to the ScreenManager above it. A scene's first screen becomes its current one.
	/// </summary>
	public void Init()
	{
		if(_screenManager == null)
		{
			_screenManager = transform.parent.GetComponent<ScreenManager>();
		}
		_screenManager.SetFirstScreen(this);
	}

	protected virtual void Update ()
	{
		if(meState == eGUI_ITEMS_MANAGER_STATE.Entering)
		{
			meState = eGUI_ITEMS_MANAGER_STATE.Settled;
			OnEntryAnimationCompleted();
		}
		else if(meState == eGUI_ITEMS_MANAGER_STATE.Exiting)
		{
			OnExitAnimationCompleted();
			if(onExitCompleteCallBack != null)
			{
				onExitCompleteCallBack();
			}
			gameObject.SetActive(false);
		}
	}

	public virtual void OnSelectedEvent(GUIItem item)
	{
	}

	public virtual void OnEntryAnimationCompleted ()
	{
	}

	public virtual void OnExitAnimationCompleted ()
	{
	}

	public virtual void OnBackButton (string pString)
	{
	}
}
