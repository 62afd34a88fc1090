/*
 * Keeps the score and the countdown and shows both as at least two digits. Each new high score is
 * stored in PlayerPrefs and sent to ExternalInterfaceHandler. The countdown is an end moment on
 * Time.time that Update checks each frame. When it reaches zero, play pauses and, in Normal mode,
 * the game over screen loads.
 */
using UnityEngine;

public class GuiHandler : MonoBehaviour
{
	public FootBallHandler _Handler;
	public GUIText _TextScore;
	public GUIText _TextTimeCount;

	private int miScore;
	private int miHighScore;
	private int miTimeCount;
	private int miTimeToBeap;
	private bool mbIsTimeRunning;
	private float mfEndTime;
	private float mfAccurateCount;
	private bool mbIsFullVersionUnlocked = false;
	private int miMaxScoreToFullVersion=1500;

	void Awake ()
	{
		miHighScore = PlayerPrefs.GetInt ("highscore");
		mbIsFullVersionUnlocked=PlayerPrefs.HasKey("IsFullVersionUnlocked");
	}

	public void SetGuiScoreTimeCountText (GUIText pScore, GUIText pTimeCount)
	{
		_TextScore = pScore;
		_TextTimeCount = pTimeCount;
		// Pads single digits, so 7 shows as "07".
		_TextScore.text = miScore < 10 ? "0" + miScore.ToString () : miScore.ToString ();
		_TextTimeCount.text = miTimeCount < 10 ? "0" + miTimeCount.ToString () : miTimeCount.ToString ();
	}
	//get high score and score
	public void GetScoreHighScore (out int pScore, out int pHighScore)
	{
		pScore = miScore;
		// The high score changes only when this getter runs and the score beats it.
		if (miScore > miHighScore) {
			miHighScore = miScore;
			PlayerPrefs.SetInt ("highscore", miHighScore);
			ExternalInterfaceHandler.Instance.SendRequest(eEXTERNAL_REQ_TYPE.Send_Score,miHighScore.ToString(),SigninStatus);//Score to Server
		}
		pHighScore = miHighScore;
	}
	private void SigninStatus(eEXTERNAL_REQ_TYPE eRequestType, string strRequestedData, string result)
	{
		
	}
	/// <summary>
	/// Sets the score.
	/// </summary>
	/// <param name="pScore">P score.</param>
	public void SetScore (int pScore)
	{
		miScore += pScore;
		// Negative pickups cannot take the score below 0; for example, 3 plus -5 shows as 00.
		miScore = miScore < 0 ? 0 : miScore;//check negative score
		if (_TextScore != null) {
			_TextScore.text = miScore < 10 ? "0" + miScore.ToString () : miScore.ToString ();
		}	
		// Unlocks once the score exceeds 1500. Awake only checks whether the key exists, so the
		// stored value does not matter.
		if (miScore > miMaxScoreToFullVersion && !mbIsFullVersionUnlocked) {
			PlayerPrefs.SetInt ("IsFullVersionUnlocked", 1);
			mbIsFullVersionUnlocked=true;
		}
	}

	public int GetScore ()
	{
		return miScore;
	}
	//Time
	public void SetTimeCount (int pMaxSecond)
	{
		// mfAccurateCount holds the remaining time, so a pickup adds to it. For example, with 20.4
		// s left, +5 sets the end 25.4 s from now.
		mfEndTime = Time.time+mfAccurateCount + pMaxSecond;
		mbIsTimeRunning = true;
	}

	private void timeCount ()
	{
		if (mbIsTimeRunning) {
			mfAccurateCount = mfEndTime - Time.time;
			// The cast truncates, so 9.7 seconds left shows as 09.
			miTimeCount = (int)(mfEndTime - Time.time);
			miTimeCount = miTimeCount < 0 ? 0 : miTimeCount;//check negative time
			if (_TextTimeCount != null) {
				_TextTimeCount.text = miTimeCount < 10 ? "0" + miTimeCount.ToString () : miTimeCount.ToString ();
				// In the last ten seconds the beep plays once per whole second, because
				// miTimeToBeap remembers the last second that beeped.
				if (miTimeCount <= 10 && miTimeToBeap != miTimeCount) {
					_Handler._SoundHandler.SetSfx ("backyard soccer - time powerup");
					miTimeToBeap = miTimeCount;
				}
			}
			if (miTimeCount <= 0) {
				mbIsTimeRunning = false;
				miTimeCount = 0;
				if (_TextTimeCount != null) {
					_TextTimeCount.text = "00";
				}
				// Stops the timer and pauses play when time runs out. Other play modes only pause
				// here and do not load a screen.
				_Handler.PauseGamePlay (true);
				if (CollectiblesHandler._instance._emPlayModeType == PlayModeType.Normal) {
					_Handler._screenManager.LoadScreen ("GuiGameOver");
				}
			}
		}
	}

	public void ResetTimeScore ()
	{
		mbIsTimeRunning = false;
		miScore = 0;
		miTimeCount = 0;
		mfAccurateCount = 0;
		if (_TextTimeCount != null) {
			_TextTimeCount.text = miTimeCount < 10 ? "0" + miTimeCount.ToString () : miTimeCount.ToString ();
		}
		if (_TextScore != null) {
			_TextScore.text = miScore < 10 ? "0" + miScore.ToString () : miScore.ToString ();
		}
	}
	void Update ()
	{
		timeCount ();
	}
		
}
