/*
 * Central scene controller, reachable through the static _Instance, holding the sound, GUI,
 * score-effect and screen references that FootBall and GuiHandler call through. StartGame pauses,
 * shows the chosen environment and ball, and resets the ball, camera, props, collectibles and a
 * 45-second timer. For StreetWall with the load effect flag, it also starts the load effect.
 * AfterLoadingEffect then loads the countdown screen, or in tutorial mode unpauses directly.
 * PauseGamePlay keeps the pause flag and Time.timeScale in step, while StopGamePlay hides
 * everything and resets the same parts.
 */
using UnityEngine;

public class FootBallHandler : MonoBehaviour
{
	public static FootBallHandler _Instance;
	public Camera _MainCamera;
	public ScreenManager _screenManager;
	public ScreenManager _CashplayPopUpScreenManager;
	public GuiHandler _GuiHandler;
	public GameObject _leavesPartical;
	public GameObject _Enviroment1;//cash play
	public GameObject _Enviroment2;//Cash play
	public FootBall _FootBallScript;
	public CameraScript _CameraScript;
	public CollectiblesHandler _Collectibles;
	public ScoreGuiHandler _scoreGuiHandler;
	public loadEffect _loadEffect;
	public SoundHandler _SoundHandler;
	public Environment _SelectedEnv;
	private bool mbPause;
	public bool _isGameover = false;
	private int miRateCount = 0;

	void Awake ()
	{
		Application.targetFrameRate = 60;
		_Instance = this;
		// Starts paused by flag only; Time.timeScale is left unchanged until PauseGamePlay is
		// called.
		_IsGamePaused = true;
	}

	void Start(){
		// The ball and both environments stay hidden until StartGame activates one.
		DisableEnviroment ();
	}
	#region set Reread class
	public bool _IsGamePaused {
		get{ return mbPause; }
		set{ mbPause = value; }
	}
	public Camera GetMainCamera ()
	{
		return _MainCamera;
	}

	public void SetGuiText (GUIText pScore, GUIText pTimeCount)
	{
		_GuiHandler.SetGuiScoreTimeCountText (pScore, pTimeCount);
	}

	public void DisableEnviroment ()
	{
		_FootBallScript.EnableBall (false);
		_Enviroment1.SetActive (false);
		_Enviroment2.SetActive (false);
	}

	public void SetleavesPartical (Vector3 pPos)
	{
		Instantiate (_leavesPartical, pPos, transform.rotation);
	}

	public void StopGamePlay ()
	{
		DisableEnviroment ();
		_IsGamePaused = true;
		_FootBallScript.ResetFootBall ();
		_CameraScript.ResetCameraPos ();
		_Collectibles.ResetCollectibles ();
		_scoreGuiHandler.ResetAllScoreEffect ();
		_GuiHandler.ResetTimeScore ();//TimeGameStop
	}

	public void StartGame (Environment pEnv,bool IsloadEffect)
	{
		// Pauses first so that physics and the timer stand still while the scene is rebuilt.
		PauseGamePlay (true);
		SetEnvioment (pEnv,IsloadEffect);
		_SelectedEnv = pEnv;
		_FootBallScript.ResetFootBall ();
		_CameraScript.ResetCameraPos ();

		// ResetTimeScore clears the leftover remaining time first; otherwise SetTimeCount would
		// add the 45 seconds on top of it.
		_GuiHandler.ResetTimeScore ();//TimeGameStop
		_GuiHandler.SetTimeCount (45);

		ResetEnviomentTransform (_SelectedEnv);
		_Collectibles.ResetCollectibles ();
		if (IsloadEffect && pEnv == Environment.StreetWall) {//Call Load Effect For Only Street Wall
			_loadEffect.SetLoadEffect ();
		}
	}
	/// <summary>
	/// Afters the loading effect.
	/// </summary>
	public void AfterLoadingEffect ()
	{
		if (!_FootBallScript.GetIsTurorialOn ()) {
			_screenManager.LoadScreen ("GuiCountDown");
			_FootBallScript.ResetFootBall ();
		} else {
			PauseGamePlay (false);
		}
	}

	public void SetEnvioment (Environment pEnv, bool IsloadEffect)
	{
		switch (pEnv) {
			case Environment.StreetWall:
				_Enviroment1.SetActive (true);
				_Enviroment2.SetActive (false);
			// With the load effect, every child of the street environment starts hidden.
			if(IsloadEffect){
				foreach (Transform child in _Enviroment1.transform){
					child.gameObject.SetActive(false);
				}
			}
				break;
			case Environment.ResidentialHouse:
				_Enviroment1.SetActive (false);
				_Enviroment2.SetActive (true);
				break;
			default:
				break;
		}
		_FootBallScript.EnableBall (true);
	}

	/// <summary>
	/// Set Pause Game.
	/// </summary>
	/// <param name="pState">If set to <c>true</c> p state.</param>
	public void PauseGamePlay (bool pState)
	{
		_IsGamePaused = pState;
		if (pState) {
			// A time scale of 0 freezes physics, scaled coroutine waits and Time.time, which also
			// stops the countdown in GuiHandler.
			Time.timeScale = 0f;
		} else
			Time.timeScale = 1f;
	}

	public void ResetEnviomentTransform (Environment pEnv)
	{
		_Collectibles.ResetCollectibles ();
		GameObject pObj = null;
		switch (pEnv) {
			case Environment.StreetWall:
				pObj = _Enviroment1;
				break;
			case Environment.ResidentialHouse:
				pObj = _Enviroment2;
				break;
			default:
				break;
		}
		// Only StreetWall and ResidentialHouse map to an environment object, so pEnv must be one
		// of them. Each child with a ResetTransform returns to its stored start.
		foreach (Transform child in  pObj.transform) {
			ResetTransform pResetScript = child.GetComponent<ResetTransform> ();
			if (pResetScript != null) {
				pResetScript.Reset ();
			}
		}
	}
	#endregion
}
