/*
 * Drives the kicked ball. SetForce turns a swipe direction and a strength into a rigidbody
 * velocity, and the collision and trigger callbacks turn wall hits, ground bounces and pickups
 * into score, time, sound and effects through the shared FootBallHandler. Flags set by a kick are
 * read and cleared by later collisions, so scoring depends on the order of kick, wall and ground
 * contacts. A second ground bounce, or leaving the play area, calls SetGameOver. After one second
 * that either ends the round, pauses for cash play, or in tutorial mode only resets the ball.
 */
using UnityEngine;
using System.Collections;

public class FootBall : MonoBehaviour
{
	//Script 
	public FootBallTrailEffect _FootBallTrailEffect;
	public FootBallHandler _Handler;
	public FootBallTutorial _FootBallTutorial;
	public FootBallDustEffect _FootBallDust;
	//transform
	private Transform mThisTransform;
	private Rigidbody mrRigidbody;
	private Vector3 mvVelocity = Vector3.zero;
	private Vector3 mvInitPos;
	private Camera mcMainCamera;
	/// <summary>
	/// Number of ground bounces allowed before a foul. With 2, the second ground touch since the
	/// last kick or wall hit ends play.
	/// </summary>
	private int miBallBounceCountMax = 2;
	/// <summary>
	/// Number of wall hits in a row, with no ground touch between them, that earns the 5-point
	/// bonus. The streak counter then restarts from zero.
	/// </summary>
	private int miMaxContinueCountOnWall = 5;
	/// <summary>
	/// Kicks stronger than this start the fire trail and arm the 10-point fire bonus.
	/// </summary>
	private float mfTrailEffectOnForce = 3800;
	/// <summary>
	/// Play area bounds on x and z, checked in Update; y is ignored. For example, x = 7.5 is past
	/// mvMaxPos.x and ends the round.
	/// </summary>
	private Vector3 mvMinPos = new Vector3(-7, 0, -10);
	private Vector3 mvMaxPos = new Vector3(7, 0, 5);
	private bool mbIsNOTDirectHitOnWall = false;
	private bool mbIsDoubleHit;// checks hit on two wall
	private bool mbStopSetGameOver;
	private bool mbStopCheckBounce;//Strike 
	private bool mbBallBeginShot;//Strike or any kick
	private bool mbIsFireBallOn = false;//fire ball on or off
	private bool mbIsTutorialOn;
	private int miBallBounceCount;
	private int miCountOnWall;
	private bool mbSwipeDown = false;
	public static float mfAddForceZ = 0f;
	public _ReciverCallBackTutorial _CallBackTutorialGUI;
	private bool mbIsReadyToGameOver;
	public GameObject _Effect1;
	public GameObject _Effect2;

	void Awake ()
	{
		Application.targetFrameRate = 50;
		mrRigidbody = gameObject.GetComponent<Rigidbody> ();
		mThisTransform = transform;
		mcMainCamera = _Handler.GetMainCamera ();
		// Start position that ResetFootBall puts the ball back to.
		mvInitPos = gameObject.transform.position;
	}
	//Tutorial
	public void SetTutorial (GUIText pGuiText, _ReciverCallBackTutorial pCallBack)
	{
		_CallBackTutorialGUI = pCallBack;
		_FootBallTutorial.SetTutorial (pGuiText);
		mbIsTutorialOn = true;
	}
	public void DisableTutorial ()
	{
		mbIsTutorialOn = false;
	}
	public bool GetIsTurorialOn ()
	{
		return mbIsTutorialOn;
	}
	//Add force to ball
	public void SetForce (Vector3 pDir, float pForce)
	{
		// Kicks are ignored after a foul has set mbStopCheckBounce, until ResetFootBall or a
		// game-over coroutine clears it.
		if (!mbStopCheckBounce) {
			_Handler._SoundHandler.SetSfx ("backyard sfx-ball kick");
			// A downward swipe arms the 10-point force bonus for the next wall hit.
			if (pDir.y < 0)
				mbSwipeDown = true;
			else
				mbSwipeDown = false;
			// vToCamera points from the ball toward the camera, so subtracting it pushes the kick
			// away from the camera. For example, with force 1000 and vDir = (0, 0.5, 1) after the
			// adjustments, the velocity is (0, 2.1, 6.9).
			Vector3 vToCamera = (mcMainCamera.transform.position - mThisTransform.position).normalized;
			Vector3 vDir = pDir;
			vDir -= vToCamera;
			// The forward component is forced to 1, so forward speed depends only on force and not
			// on the swipe. The z speed also gets a 150 force boost.
			vDir.z = 1;            
			mvVelocity = vDir * (0.006f * pForce);
			mvVelocity.z = vDir.z * (0.006f * (pForce + 150f));
			mvVelocity.y = mvVelocity.y * 0.7f;
			mrRigidbody.velocity = mvVelocity;
			mbIsFireBallOn = false;
			// The trail calls ResetFireBall when its effect ends after about one second. The fire
			// bonus therefore counts only if a wall is hit while the trail is still on.
			if (pForce > mfTrailEffectOnForce) {
				_FootBallTrailEffect.SetFootBallTrail (ResetFireBall);
				_Handler._SoundHandler.SetSfx ("backyard soccer - fire");
				mbIsFireBallOn = true;
			}
			// A new kick starts a fresh flight: the bounce count and double-hit state are cleared,
			// but the wall-hit streak in miCountOnWall is kept.
			miBallBounceCount = 0;
			mbIsNOTDirectHitOnWall = true;//ball in in the air
			mbIsDoubleHit = false;
		}
	}
	public void ResetFireBall ()
	{
		mbIsFireBallOn = false;
	}

	public Vector3 GetFootBallPos ()
	{
		return mThisTransform.position;
	}

	public void ResetFootBall ()
	{
		// Marks the next wall hit as the first one after a reset, which blocks the swipe-down
		// bonus for that hit.
		mbBallBeginShot = true;
		mrRigidbody.velocity = Vector3.zero;
		mrRigidbody.angularVelocity = Vector3.zero;
		mThisTransform.position = mvInitPos;
		mbStopSetGameOver = false;
		mbStopCheckBounce = false;//Ball in air
		mbIsNOTDirectHitOnWall = false;
		miBallBounceCount = 0;
		mbIsDoubleHit = false;
		// Clearing this cancels a pending GameOver or GameOverForCashPlay coroutine, because both
		// check it after their wait.
		mbIsReadyToGameOver = false;
	}

	void OnCollisionEnter (Collision Coll)
	{
		// ScoreVal is null when the hit object has no ObjectScoreValue; a first wall hit then adds
		// no base score.
		ObjectScoreValue ScoreVal = Coll.gameObject.GetComponent<ObjectScoreValue> ();

		if (Coll.gameObject.tag == "Collectibles") {
			Coll.gameObject.SetActive(false);
		}
		if (Coll.gameObject.tag == "trash") {
			_Handler._SoundHandler.SetSfx ("can fall");
		}
		// The left, right and front wall branches run the same scoring; only the dust offset
		// differs. After a foul, scoring is skipped but sound and dust still play.
		if (Coll.gameObject.tag == "sideleftWall") {
			_Handler._SoundHandler.SetSfx ("backyard sfx- ball hit on wall");
			SetFootBallDust (mThisTransform.position, eWalls.Left);
			if (!mbStopCheckBounce) {
				//Tutoril Direct Hit Collision 
				if (mbIsTutorialOn) {
					_FootBallTutorial.OnCompleteTutorialEvent (TutorialCompletes.DirectHit);
				}
				mbIsNOTDirectHitOnWall = false;//Direct Hit On Wall
				miBallBounceCount = 0;
				// Continue WallHit
				miCountOnWall++;
				// For example, five wall hits with no ground touch between them give the 5-point
				// bonus on the fifth hit, and counting then restarts.
				if (miCountOnWall >= miMaxContinueCountOnWall) {
					miCountOnWall = 0;
					SetScore5 ();
				}
				//Hit wall Force On Wall
				if (mbSwipeDown && !mbBallBeginShot) {
					mbSwipeDown = false;
					SetScore10 ();
				}
				//Hit wall Fire On Wall
				if (mbIsFireBallOn) {
					SetScore10 ();
					mbIsFireBallOn = false;
				}
				//double wall hit
				if (mbIsDoubleHit) {
					SetScore2 ();//Adding extra
				} else {
					if (ScoreVal != null) { //Adding score to kicker
						// In tutorial mode the object's base score is not added.
						if(!mbIsTutorialOn){
						_Handler._GuiHandler.SetScore (ScoreVal.GetScore ());
						_Handler._scoreGuiHandler.SetAdd1 (mThisTransform.position);
						}
					}
				}
				// Set after scoring, so only a following wall hit counts as a double hit.
				mbIsDoubleHit = true;
				mbBallBeginShot = false;
			}
		} else if (Coll.gameObject.tag == "siderightWall") {
			_Handler._SoundHandler.SetSfx ("backyard sfx- ball hit on wall");
			SetFootBallDust (mThisTransform.position, eWalls.Right);
			if (!mbStopCheckBounce) {
				//Tutoril Direct Hit Collision 
				if (mbIsTutorialOn) {
					_FootBallTutorial.OnCompleteTutorialEvent (TutorialCompletes.DirectHit);
				}
				mbIsNOTDirectHitOnWall = false;//Direct Hit On Wall
				miBallBounceCount = 0;
				// Continue WallHit
				miCountOnWall++;
				if (miCountOnWall >= miMaxContinueCountOnWall) {
					miCountOnWall = 0;
					SetScore5 ();
				}
				//Hit wall Force On Wall
				if (mbSwipeDown && !mbBallBeginShot) {
					mbSwipeDown = false;
					SetScore10 ();
				}
				//Hit wall Fire On Wall
				if (mbIsFireBallOn) {
					SetScore10 ();
					mbIsFireBallOn = false;
				}
				//double wall hit
				if (mbIsDoubleHit) {
					SetScore2 ();//Adding extra
				} else {
					if (ScoreVal != null) { //Adding score to kicker
						if(!mbIsTutorialOn){
						_Handler._GuiHandler.SetScore (ScoreVal.GetScore ());
						_Handler._scoreGuiHandler.SetAdd1 (mThisTransform.position);
						}
					}
				}
				mbIsDoubleHit = true;
				mbBallBeginShot = false;
			}
		} else if (Coll.gameObject.tag == "frontWall") {
			_Handler._SoundHandler.SetSfx ("backyard sfx- ball hit on wall");
			SetFootBallDust (mThisTransform.position, eWalls.Front);
			if (!mbStopCheckBounce) {
				//Tutoril Direct Hit Collision 
				if (mbIsTutorialOn) {
					_FootBallTutorial.OnCompleteTutorialEvent (TutorialCompletes.DirectHit);
				}
				mbIsNOTDirectHitOnWall = false;//Direct Hit On Wall
				miBallBounceCount = 0;
				// Continue WallHit
				miCountOnWall++;
				if (miCountOnWall >= miMaxContinueCountOnWall) {
					miCountOnWall = 0;
					SetScore5 ();
				}
				//Hit wall Force On Wall
				if (mbSwipeDown && !mbBallBeginShot) {
					mbSwipeDown = false;
					SetScore10 ();
				}
				//Hit wall Fire On Wall
				if (mbIsFireBallOn) {
					SetScore10 ();
					mbIsFireBallOn = false;
				}
				//double wall hit
				if (mbIsDoubleHit) {
					SetScore2 ();//Adding extra
				} else {
					if (ScoreVal != null) { //Adding score to kicker
						if(!mbIsTutorialOn){
						_Handler._GuiHandler.SetScore (ScoreVal.GetScore ());
						_Handler._scoreGuiHandler.SetAdd1 (mThisTransform.position);
						}
					}
				}
				mbIsDoubleHit = true;
				mbBallBeginShot = false;
			}
		} else if (Coll.gameObject.tag == "bottomWall") {//bottomWall
			_Handler._SoundHandler.SetSfx ("backyard sfx- ball hit on wall");
			SetFootBallDust (mThisTransform.position, eWalls.Ground);
			if (!mbStopCheckBounce) {
				// A ground touch ends the wall streak and any double hit, and drops an unused
				// swipe-down bonus.
				mbSwipeDown = false;
				miBallBounceCount++;
				mbIsDoubleHit = false;
				miCountOnWall = 0;
				// With miBallBounceCountMax at 2, the second ground touch without a kick or wall
				// hit between is a foul.
				if (miBallBounceCount >= miBallBounceCountMax) {
					_Handler._SoundHandler.SetSfx ("Backyard soccer - foul");
					mbStopCheckBounce = true;
					SetGameOver ();
					_Handler._scoreGuiHandler.SetWrong (mThisTransform.position);
					miBallBounceCount = 0;
				}
				if (mbIsNOTDirectHitOnWall) {
					mbIsNOTDirectHitOnWall = false;
				}
			}
		}
	}

	enum eWalls
	{
		Ground,
		Right,
		Left,
		Front,
	}

	void SetFootBallDust (Vector3 pPos, eWalls pWalls)
	{
		// Shifts the dust half a unit toward the surface that was hit. For example, a ground hit
		// at y = 1 shows dust at y = 0.5.
		Vector3 vDustPos = pPos;
		float fOffset = 0.5f;
		switch (pWalls) {
			case eWalls.Ground:
				vDustPos.y -= fOffset;
				break;
			case eWalls.Front:
				vDustPos.z += fOffset;
				break;
			case eWalls.Left:
				vDustPos.x -= fOffset;
				break;
			case eWalls.Right:
				vDustPos.x += fOffset;
				break;
			default:
				break;
		}
		_FootBallDust.SetFootaBallDust (vDustPos);
	}
	#region Set Score
	/// <summary>
	/// In tutorial mode a bonus reports a tutorial step instead of adding points. The sound and the
	/// floating score effect play in both cases, and SetScore5 and SetScore10 follow the same
	/// pattern with their own steps.
	/// </summary>
	void SetScore2 ()
	{
		if (!mbIsTutorialOn) {
			_Handler._GuiHandler.SetScore (2);
		} else {
			_FootBallTutorial.OnCompleteTutorialEvent (TutorialCompletes.TwoHit);
		}
		_Handler._SoundHandler.SetSfx ("backyard soccer -Scoreup");
		_Handler._scoreGuiHandler.SetAdd2 (mThisTransform.position);
	}
	void SetScore5 ()
	{
		if (!mbIsTutorialOn) {
			_Handler._GuiHandler.SetScore (5);
		} else {
			_FootBallTutorial.OnCompleteTutorialEvent (TutorialCompletes.ContinueHit);
		}
		_Handler._SoundHandler.SetSfx ("backyard soccer -Scoreup");
		_Handler._scoreGuiHandler.SetAdd5 (mThisTransform.position);
	}
	void SetScore10 ()
	{
		if (!mbIsTutorialOn) {
			_Handler._GuiHandler.SetScore (10);
		} else {
			_FootBallTutorial.OnCompleteTutorialEvent (TutorialCompletes.ForceFire);
		}
		_Handler._SoundHandler.SetSfx ("backyard soccer -Scoreup");
		_Handler._scoreGuiHandler.SetAdd10 (mThisTransform.position);
	}
	#endregion
	void OnTriggerEnter (Collider Coll)
	{
		// Unlike wall collisions, a trigger's ObjectScoreValue is added even in tutorial mode.
		ObjectScoreValue ScoreVal = Coll.gameObject.GetComponent<ObjectScoreValue> ();
		if (ScoreVal != null) { //Adding score to kicker
			_Handler._GuiHandler.SetScore (ScoreVal.GetScore ());
		}
		TimeValue TimeVal = Coll.gameObject.GetComponent<TimeValue>();
		if (TimeVal != null) {
			if (mbIsTutorialOn) {
				_FootBallTutorial.OnCompleteTutorialEvent (TutorialCompletes.Collectibles);
			}
			int pTime = TimeVal.GetTime ();
			// A time value of zero counts as a decrease and plays the decrease sound and effect.
			if (pTime > 0) {
				_Handler._SoundHandler.SetSfx ("backyard soccer- point increase");
				Instantiate (_Effect1,Coll.transform.position,mThisTransform.rotation);
			} else {
				_Handler._SoundHandler.SetSfx ("backyard soccer- point decrease");
				Instantiate (_Effect2,Coll.transform.position,mThisTransform.rotation);
			}
			// Positive values extend the countdown and negative ones shorten it, because
			// GuiHandler.SetTimeCount adds the value to the remaining time.
			_Handler._GuiHandler.SetTimeCount (pTime);//Time sec to add
		}
		if (Coll.gameObject.tag == "Collectibles") 
		{
			Coll.gameObject.SetActive (false);
		}
		else if (Coll.gameObject.tag == "leaves") { //leaves
			_Handler.SetleavesPartical (Coll.transform.position);	
		}
	}
	public void EnableBall (bool pState)
	{
		gameObject.SetActive (pState);
	}
	void Update ()
	{
		if (_Handler._IsGamePaused)
			return;
		// Both flags are set on the first exit from the area, so the foul fires once until a reset
		// or a game-over coroutine clears them.
		if (!mbStopSetGameOver && !mbStopCheckBounce) {//check normal game over
			if (mThisTransform.position.x < mvMinPos.x || mThisTransform.position.x > mvMaxPos.x 
				|| mThisTransform.position.z < mvMinPos.z || mThisTransform.position.z > mvMaxPos.z) {
				_Handler._SoundHandler.SetSfx ("Backyard soccer - foul");
				mbStopSetGameOver = true;
				mbStopCheckBounce = true;
				SetGameOver ();
			}
		}
	}

	void SetGameOver ()
	{
		if (!mbIsTutorialOn) {
			// Normal mode loads the game over screen and disables input; other play modes only
			// pause after the wait.
			if (CollectiblesHandler._instance._emPlayModeType == PlayModeType.Normal) {
				mbIsReadyToGameOver = true;
				StartCoroutine (GameOver (1));
				_Handler._screenManager.DisableInput ();//diactivate 
				_Handler._isGameover = true;
			} else {
				mbIsReadyToGameOver = true;
				StartCoroutine (GameOverForCashPlay (1));
			}
		} else {
			// The tutorial never ends on a foul; the ball returns to its start after one second.
			StartCoroutine (TutorislResetBall (1));
		}
	}

	IEnumerator TutorislResetBall (float waitTime)
	{
		// WaitForSeconds uses scaled time, so this wait does not finish while Time.timeScale is 0.
		yield return new WaitForSeconds (waitTime);
		ResetFootBall ();
	}

	IEnumerator GameOver (float waitTime)
	{
		yield return new WaitForSeconds (waitTime);
		if (mbIsReadyToGameOver) {
			_Handler.PauseGamePlay (true);
			_Handler._screenManager.LoadScreen ("GuiGameOver");
			mbStopSetGameOver = false;
			mbStopCheckBounce = false;//Ball in air
			mbIsNOTDirectHitOnWall = false;
			miBallBounceCount = 0;
			mbIsDoubleHit = false;
			mbIsReadyToGameOver = false;
		}
	}

	IEnumerator GameOverForCashPlay (float waitTime)
	{
		yield return new WaitForSeconds (waitTime);
		if (mbIsReadyToGameOver) {
			_Handler.PauseGamePlay (true);
			mbStopSetGameOver = false;
			mbStopCheckBounce = false;//Ball in air
			mbIsNOTDirectHitOnWall = false;
			miBallBounceCount = 0;
			mbIsDoubleHit = false;
			mbIsReadyToGameOver = false;
		}
	}

	/// <summary>
	/// Signature of the callback that SetTutorial stores. FootBallTutorial calls it once, when the
	/// last tutorial step completes.
	/// </summary>
	public delegate void _ReciverCallBackTutorial ();


}
