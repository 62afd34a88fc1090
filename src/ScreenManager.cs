using UnityEngine;

/// <summary>
/// Opens screens by name from the prefabs the scene gives, passes the back key to the current
/// screen, and turns a swipe into a kick while the game runs and input is on.
/// </summary>
public class ScreenManager : MonoBehaviour
{
	public FootBallHandler _Handler;
	public GUIItemsManager[] _Screens;
	public string userdata;
	public Environment _SelectedEnv;

	private GUIItemsManager mCurrentScreen;
	private bool mbInputEnabled = true;
	private Vector3 mvSwipeStart;
	private float mfSwipeStartTime;

	public void SetFirstScreen(GUIItemsManager pScreen)
	{
		if(mCurrentScreen == null)
		{
			mCurrentScreen = pScreen;
		}
	}

	public GUIItemsManager GetCurrentScreen()
	{
		return mCurrentScreen;
	}

	/// <summary>
	/// The current screen starts exiting and a new copy of the named one opens with input on.
	/// </summary>
	public void LoadScreen(string pName)
	{
		if(mCurrentScreen != null)
		{
			mCurrentScreen.State = eGUI_ITEMS_MANAGER_STATE.Exiting;
		}
		for(int i = 0; i < _Screens.Length; i++)
		{
			if(_Screens[i].name == pName)
			{
				mCurrentScreen = Instantiate(_Screens[i]) as GUIItemsManager;
				mCurrentScreen.name = pName;
				mCurrentScreen._screenManager = this;
				mCurrentScreen.transform.parent = transform;
				mCurrentScreen.gameObject.SetActive(true);
				break;
			}
		}
		mbInputEnabled = true;
	}

	public void DisableInput()
	{
		mbInputEnabled = false;
	}

	public bool IsInputEnabled()
	{
		return mbInputEnabled;
	}

	void Update ()
	{
		if(Input.GetKeyDown(KeyCode.Escape) && mCurrentScreen != null)
		{
			mCurrentScreen.OnBackButton(string.Empty);
		}
		if(Input.GetMouseButtonDown(0))
		{
			mvSwipeStart = Input.mousePosition;
			mfSwipeStartTime = Time.realtimeSinceStartup;
		}
		if(Input.GetMouseButtonUp(0) && _Handler != null && !_Handler._IsGamePaused && mbInputEnabled)
		{
			Vector3 pSwipe = Input.mousePosition - mvSwipeStart;
			float fTime = Time.realtimeSinceStartup - mfSwipeStartTime;
			if(pSwipe.magnitude > 0 && fTime > 0)
			{
				_Handler._FootBallScript.SetForce(new Vector3(pSwipe.x , pSwipe.y , 0).normalized , pSwipe.magnitude / fTime);
			}
		}
	}
}
