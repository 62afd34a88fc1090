/*
 * Runs the game headless under xUnit and checks its flows by scene loads, clicks, swipes, direct
 * ball throws and frame runs. Game.Load resets the engine, clears the sent list, makes purchases
 * unpaid and the build Free, sets each given pref to 1, registers the scenes and runs 0.1 s. Menu
 * loads scene 1 with InitTutorial set. Round also presses Play and runs 5 s so that the countdown
 * is over. The tests share static state (the service instance, Engine.Played and the prefs), so
 * parallel runs are switched off.
 */
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

static class Game
{
	public static ExternalInterfaceHandler Services => ExternalInterfaceHandler.Instance;
	public static List<string> Sent => Services._Sent;
	public static FootBallHandler Handler => FootBallHandler._Instance;
	public static FootBall Ball => Handler._FootBallScript;
	public static GuiHandler Gui => Handler._GuiHandler;
	/// <summary>
	/// Name of the texture on the ball's shared material; the menu arrows and the cash promo change
	/// it, so it shows the chosen ball.
	/// </summary>
	public static string BallTexture => Ball.GetComponent<Renderer>().sharedMaterial.mainTexture.name;
	public static string Clock => Gui._TextTimeCount.text;

	// Each pref given is set to 1 before the scene loads.
	public static void Load(int pScene, bool pLoading, params string[] pPrefs)
	{
		// Reset comes first so the previous test's scene is gone. The sent list and purchase state
		// sit on a shared service instance and are reset here by hand.
		Engine.Reset();
		Sent.Clear();
		Services.SetPurchasePaid(false);
		Services.BuildType = eEXTERNAL_Build_Type.Free;
		foreach(string p in pPrefs)
			PlayerPrefs.SetInt(p, 1);
		Scenes.Register(pLoading);
		Engine.LoadScene(pScene);
		Engine.Run(0.1f);
	}

	/// <summary>
	/// InitTutorial is always set so Play skips the info and tutorial screens;
	/// FirstPlayRunsTutorialThenRealRound shows the path without it.
	/// </summary>
	public static void Menu(params string[] pPrefs) => Load(1, false, pPrefs.Append("InitTutorial").ToArray());

	public static void Round(params string[] pPrefs)
	{
		Menu(pPrefs);
		Click("Button_Play");
		// Five seconds cover the glow and the countdown: PlayRebuildsStreetThenCountsDown sees the
		// countdown at 2 s and play at 5 s.
		Engine.Run(5);
	}

	public static void Click(string pName)
	{
		// Fails the test, naming the button, if Engine.Click finds nothing to click.
		Assert.True(Engine.Click(pName), pName);
		Engine.Run(0.1f);
	}

	/// <summary>
	/// True when Engine.Find returns an object for the name; the tests use it to tell shown from
	/// hidden, such as Button_SoundOn against Button_SoundOff.
	/// </summary>
	public static bool On(string pName) => Engine.Find(pName) != null;

	/// <summary>
	/// Active direct children of both managers, main manager first, so Screens()[0] is the main
	/// manager's first active screen.
	/// </summary>
	public static List<string> Screens() => new[] { Handler._screenManager, Handler._CashplayPopUpScreenManager }
		.SelectMany(m => m.transform.Cast<Transform>()).Where(t => t.gameObject.activeSelf).Select(t => t.name).ToList();

	/// <summary>
	/// Places the ball and gives it velocity along z only, then runs frames. Throw(0, 2, 3.5f, 5)
	/// starts half a unit before the front wall's face at z 4.
	/// </summary>
	public static void Throw(float x, float y, float z, float vz, float pSeconds = 0.1f)
	{
		Ball.transform.position = new Vector3(x, y, z);
		Ball.GetComponent<Rigidbody>().velocity = new Vector3(0, 0, vz);
		Engine.Run(pSeconds);
	}
}

public class GameTests
{
	[Fact]
	public void LoadingSceneSignsInThenLoadsGame()
	{
		// Separate loading scene: SDK init and banner hiding go out at once and nothing more
		// through 2.8 s, then Initialize and SignIn follow by 3.1 s, with the menu up.
		Game.Load(0, false);
		Assert.Equal(new[] { "InitExternalSDK", "Hide_Banner_Ads" }, Game.Sent);
		Engine.Run(2.8f);
		Assert.Equal(2, Game.Sent.Count);
		Engine.Run(0.3f);
		Assert.Equal(new[] { "Initialize", "SignIn" }, Game.Sent.Skip(2).Take(2));
		Assert.Contains("GuiMenu", Game.Screens());
	}

	[Fact]
	public void LoadingScreenOpensMenuThenSignsIn()
	{
		// With the loading screen, scene 0 builds the game itself and the menu shows at once.
		// SignIn is sent after about 3 s, together with a Notification message, and the handler is
		// then a new instance.
		Game.Load(0, true);
		FootBallHandler pFirst = Game.Handler;
		Assert.Contains("GuiMenu", Game.Screens());
		Engine.Run(2.8f);
		Assert.DoesNotContain("SignIn", Game.Sent);
		Engine.Run(0.3f);
		Assert.Contains("SignIn", Game.Sent);
		Assert.Contains(Game.Sent, s => s.StartsWith("Notification"));
		Assert.NotSame(pFirst, Game.Handler);
	}

	[Fact]
	public void MenuRestoresChoices()
	{
		// Both prefs set to 1 give Ball2 and the sound-off state, so arrow clicks make no sound.
		// In the Free build, unlock is shown while Settings, ReturnToMenu and RemoveAds are
		// hidden.
		Game.Menu("lastOpenBall", "lastOpenSoundOn");
		Assert.Equal("Ball2", Game.BallTexture);
		Assert.True(Game.On("Button_SoundOff"));
		Assert.False(Game.On("Button_SoundOn"));
		Assert.Contains("music menu tune", Engine.Played);
		Engine.Played.Clear();
		Game.Click("Button_BallArrow2");
		Assert.Empty(Engine.Played);
		Assert.True(Game.On("Button_UnlockFullVersion"));
		Assert.False(Game.On("Settings") || Game.On("ReturnToMenu") || Game.On("Button_RemoveAds"));
	}

	[Fact]
	public void BallArrowsWrapAndPlaySavesLastUsable()
	{
		// From Ball1 the left arrow wraps to Ball5, which is locked; two right arrows reach Ball2,
		// unlocked, and one more reaches Ball3, locked. Play with a locked ball falls back to
		// Ball2 and stores index 1 in lastOpenBall.
		Game.Menu();
		Game.Click("Button_BallArrow1");
		Assert.Equal("Ball5", Game.BallTexture);
		Assert.True(Game.On("BallLocked"));
		Game.Click("Button_BallArrow2");
		Game.Click("Button_BallArrow2");
		Assert.False(Game.On("BallLocked"));
		Game.Click("Button_BallArrow2");
		Assert.Equal("Ball3", Game.BallTexture);
		Assert.True(Game.On("BallLocked"));
		Game.Click("Button_Play");
		Assert.Equal("Ball2", Game.BallTexture);
		Assert.Equal(1, PlayerPrefs.GetInt("lastOpenBall"));
	}

	[Fact]
	public void LockedSceneStillPlaysStreet()
	{
		// Choosing the locked second scene shows SceneLocked, yet Play still shows the street and
		// stores lastOpenEnv as 0.
		Game.Menu();
		Game.Click("Button_Env1");
		Assert.True(Game.On("Button_Env2") && Game.On("SceneLocked"));
		Assert.False(Game.On("Button_Env1"));
		Game.Click("Button_Play");
		Assert.True(Game.Handler._Enviroment1.activeSelf);
		Assert.False(Game.Handler._Enviroment2.activeSelf);
		Assert.Equal(0, PlayerPrefs.GetInt("lastOpenEnv", 9));
	}

	[Fact]
	public void SoundButtonsMuteAndPersist()
	{
		Game.Menu();
		Game.Click("Button_SoundOn");
		Assert.Equal(1, PlayerPrefs.GetInt("lastOpenSoundOn"));
		Engine.Played.Clear();
		Game.Click("Button_BallArrow2");
		Assert.Empty(Engine.Played);
		Game.Click("Button_SoundOff");
		Game.Click("Button_BallArrow2");
		Assert.Equal(0, PlayerPrefs.GetInt("lastOpenSoundOn", 9));
		Assert.Contains("sfx Click", Engine.Played);
	}

	[Fact]
	public void PlayRebuildsStreetThenCountsDown()
	{
		// After Play the empty screen is up and the street's props are hidden while the glow runs.
		// At 2 s they are back and the countdown pauses the game until about 5 s. Second part:
		// with the second scene chosen and the full version unlocked, Play goes straight to an
		// unpaused countdown with the night music.
		Game.Menu();
		Assert.False(Game.On("Glow"));
		Game.Click("Button_Play");
		Assert.Equal("GuiEmpty", Game.Screens()[0]);
		Assert.False(Game.On("Ground") || Game.On("FrontWall") || Game.On("TrashCan"));
		Assert.True(Game.On("Glow"));
		Engine.Run(2);
		Assert.All(Game.Handler._Enviroment1.transform.Cast<Transform>(), t => Assert.True(t.gameObject.activeSelf));
		Assert.Contains("GuiCountDown", Game.Screens());
		Assert.True(Game.Handler._IsGamePaused);
		Engine.Run(3);
		Assert.False(Game.Handler._IsGamePaused);

		Game.Menu("lastOpenEnv");
		Game.Services.SetPurchasePaid(true);
		Game.Click("Button_UnlockFullVersion");
		Game.Click("Button_Play");
		Assert.Equal("GuiCountDown", Game.Screens()[0]);
		Assert.False(Game.Handler._IsGamePaused);
		Assert.Contains("music Night theme", Engine.Played);
	}

	[Fact]
	public void PurchaseUnlocksOnlyWhenPaid()
	{
		// An unpaid request sends InAppNonConsumable 2 and unlocks nothing. Once paid, RemoveAds
		// sets only IsRemoveAds, while the unlock button sets IsFullVersionUnlocked, hides itself
		// and frees Ball5.
		Game.Menu();
		Game.Click("Button_UnlockFullVersion");
		Assert.Contains("InAppNonConsumable 2", Game.Sent);
		Assert.False(PlayerPrefs.HasKey("IsFullVersionUnlocked"));
		Assert.True(Game.On("Button_UnlockFullVersion"));
		Game.Services.SetPurchasePaid(true);
		// RemoveAds starts hidden in the Free menu, so it is shown by hand to be clickable.
		Engine.Find("GuiMenu").GetComponent<GuiMenu>()._RemoveAdsButton.SetActive(true);
		Game.Click("Button_RemoveAds");
		Assert.Equal(1, PlayerPrefs.GetInt("IsRemoveAds"));
		Assert.False(PlayerPrefs.HasKey("IsFullVersionUnlocked"));
		Game.Click("Button_UnlockFullVersion");
		Assert.True(PlayerPrefs.HasKey("IsFullVersionUnlocked"));
		Assert.False(Game.On("Button_UnlockFullVersion"));
		Game.Click("Button_BallArrow1");
		Assert.Equal("Ball5", Game.BallTexture);
		Assert.False(Game.On("BallLocked"));
	}

	[Fact]
	public void MenuLinksAndBackQuits()
	{
		Game.Menu();
		Game.Sent.Clear();
		Game.Click("Button_GameCenter");
		Game.Click("Button_OtherGames");
		Assert.Equal(new[] { "Show_Score", "MoreGames" }, Game.Sent);
		foreach(string[] p in new[] { new[] { "Button_Credits", "GuiCredits", "Button_Back" }, new[] { "Button_info", "GuiInfo", "Button_Next" } })
		{
			Game.Click(p[0]);
			Assert.Equal(p[1], Game.Screens()[0]);
			Game.Click(p[2]);
			Assert.Equal("GuiMenu", Game.Screens()[0]);
		}
		Assert.False(Engine.HasQuit);
		// Back on the menu sends ApplicationQuit and sets HasQuit.
		Engine.Back();
		Assert.Contains("ApplicationQuit", Game.Sent);
		Assert.True(Engine.HasQuit);
	}

	[Fact]
	public void SwipeKicksBallAtWallToScore()
	{
		Game.Round();
		Engine.Played.Clear();
		// An upward swipe of 300 over 0.15 s sends the ball into a street wall, which is worth 1,
		// and shows a +1 popup.
		Engine.Swipe(0, 300, 0.15f);
		Engine.Run(0.8f);
		Assert.Equal(1, Game.Gui.GetScore());
		Assert.True(Game.On("+1"));
		Assert.Contains("sfx backyard sfx- ball hit on wall", Engine.Played);
	}

	[Fact]
	public void ClockCountsDownToGameOver()
	{
		// The clock reads 45 at 3 s after Play and 43 at 6 s. With 30 s taken off, it reads 09
		// four seconds later and the time powerup sound plays; game over comes within the next 10
		// s.
		Game.Menu();
		Game.Click("Button_Play");
		Engine.Run(3);
		Assert.Equal("45", Game.Clock);
		Engine.Run(3);
		Assert.Equal("43", Game.Clock);
		Game.Gui.SetTimeCount(-30);
		Engine.Played.Clear();
		Engine.Run(4);
		Assert.Equal("09", Game.Clock);
		Assert.Contains("sfx backyard soccer - time powerup", Engine.Played);
		Assert.DoesNotContain("GuiGameOver", Game.Screens());
		Engine.Run(10);
		Assert.True(Game.Handler._IsGamePaused);
		Assert.Equal("GuiGameOver", Game.Screens()[0]);
	}

	[Fact]
	public void PropsActAndComeBackOnRestart()
	{
		Game.Round();
		GameObject pTime = Engine.Find("TimeCollectible"), pCan = Engine.Find("TrashCan");
		// One throw at each prop: the time collectible hides and the clock gains time (49), the
		// can plays its fall sound, and the leaves spawn a particle clone. A restart brings back
		// the collectible and returns the moved can to its start.
		Game.Throw(-3, 1.5f, 0, 5);
		Assert.False(pTime.activeSelf);
		Assert.Equal("49", Game.Clock);
		Game.Throw(5, 0.5f, 2.1f, 5);
		Assert.Contains("sfx can fall", Engine.Played);
		Game.Throw(0, 4, 2, 5);
		Assert.True(Game.On("LeavesParticle(Clone)"));
		pCan.transform.position = Vector3.zero;
		Game.Click("Button_Pause");
		Game.Click("Button_Restart");
		Assert.True(pTime.activeSelf);
		Assert.Equal("(5.00, 0.50, 3.00)", pCan.transform.position.ToString());
	}

	[Fact]
	public void HighScoreSentOnlyWhenBeaten()
	{
		// A score of 12 beats the stored high score, so pausing sends Send_Score 12 and saves it.
		// A later game over with 5 shows 12 as the high score and sends no score.
		Game.Round();
		Game.Gui.SetScore(12);
		Game.Click("Button_Pause");
		GuiPause pPause = Engine.Find("GuiPause").GetComponent<GuiPause>();
		Assert.Equal("12", pPause._Score.text);
		Assert.Equal("12", pPause._HighScore.text);
		Assert.Contains("Send_Score 12", Game.Sent);
		Assert.Equal(12, PlayerPrefs.GetInt("highscore"));
		Game.Click("Button_Restart");
		Game.Sent.Clear();
		Game.Gui.SetScore(5);
		Game.Gui.SetTimeCount(-100);
		Engine.Run(0.1f);
		pPause = Engine.Find("GuiGameOver").GetComponent<GuiPause>();
		Assert.Equal("5", pPause._Score.text);
		Assert.Equal("12", pPause._HighScore.text);
		Assert.DoesNotContain(Game.Sent, s => s.StartsWith("Send_Score"));
	}

	[Fact]
	public void FirstPlayRunsTutorialThenRealRound()
	{
		// Without InitTutorial, Play shows the info screen and then the tutorial, which sets the
		// pref. Skip starts a normal countdown, and a front-wall throw then scores 1.
		Game.Load(1, false);
		Game.Click("Button_Play");
		Assert.Equal("GuiInfo", Game.Screens()[0]);
		Game.Click("Button_Next");
		Assert.Equal("GuiTutorial", Game.Screens()[0]);
		Assert.True(PlayerPrefs.HasKey("InitTutorial"));
		Engine.Run(2);
		Game.Click("Button_Skip");
		Assert.Equal("GuiCountDown", Game.Screens()[0]);
		Engine.Run(3.5f);
		Game.Throw(0, 2, 3.5f, 5);
		Assert.Equal(1, Game.Gui.GetScore());
	}

	[Fact]
	public void PauseScreenChoices()
	{
		// Back on the pause screen resumes like Resume; Restart and menu both send
		// Show_FullScreen_Ads 2, and menu also hides the ball.
		Game.Round();
		Game.Click("Button_Pause");
		Assert.True(Game.Handler._IsGamePaused);
		Assert.Equal("GuiPause", Game.Screens()[0]);
		Game.Click("Button_Resume");
		Assert.Equal("GuiCountDown", Game.Screens()[0]);
		Game.Click("Button_Pause");
		Engine.Back();
		Engine.Run(0.1f);
		Assert.Equal("GuiCountDown", Game.Screens()[0]);
		Game.Click("Button_Pause");
		Game.Click("Button_Restart");
		Assert.Contains("Show_FullScreen_Ads 2", Game.Sent);
		Game.Click("Button_Pause");
		Game.Sent.Clear();
		Game.Click("Button_menu");
		Assert.Contains("Show_FullScreen_Ads 2", Game.Sent);
		Assert.False(Game.Ball.gameObject.activeSelf);
		Assert.Equal("GuiMenu", Game.Screens()[0]);
	}

	[Fact]
	public void CashPlayButtonSwapsBallAndClosesPopup()
	{
		// The promo popup is up over the menu. Its button puts CashPlayBall on the ball, closes
		// the popup and sends Show_Banner_Ads.
		Game.Menu();
		Game.Click("Button_CashPlay");
		Assert.Equal("CashPlayBall", Game.BallTexture);
		Assert.DoesNotContain("GuiGameCashPromo", Game.Screens());
		Assert.Contains("Show_Banner_Ads", Game.Sent);
	}

	[Fact]
	public void EffectsFollowTheBall()
	{
		Game.Round();
		// Checks the side helpers after a round: fps is measured, the time collectible has turned,
		// and the shadow lies at y 0.2 under the ball. After a front-wall hit, dust plays past z
		// 4, and a hard 700 swipe starts the trail and the fire sound.
		Assert.True(Game.Handler.GetComponent<FPS>().fps > 0);
		Assert.NotEqual(0, Engine.Find("TimeCollectible").transform.eulerAngles.y);
		Vector3 pShadow = Engine.Find("Shadow(Clone)").transform.position, pBall = Game.Ball.transform.position;
		Assert.Equal(0.2, pShadow.y, 2);
		Assert.InRange(pShadow.z - pBall.z, -0.5f, 0.5f);
		Game.Throw(0, 2, 3.5f, 5);
		Assert.Contains(Game.Ball._FootBallDust._FootBallDust, d => !d.isStopped && d.transform.position.z > 4);
		Engine.Played.Clear();
		Engine.Swipe(0, 700, 0.15f);
		Assert.True(Game.Ball._FootBallTrailEffect._ParticalEmitor.emit);
		Assert.Contains("sfx backyard soccer - fire", Engine.Played);
	}

	[Fact]
	public void WallHitBonuses()
	{
		// The street walls are worth 1. The first swipe scores 1, and the ball is then set at
		// rest. Repeated front-wall throws raise the total to 2, 4, 6, 8 and then 15, so each hit
		// earns more than the last. A swipe then adds 11, and a hard swipe from z -3 adds another
		// 11.
		Game.Round();
		Engine.Swipe(0, -300, 0.15f);
		Engine.Run(0.8f);
		Assert.Equal(1, Game.Gui.GetScore());
		Game.Throw(0, 0.25f, 0, 0);
		foreach(int i in new[] { 2, 4, 6, 8, 15 })
		{
			Game.Throw(0, 2, 3.5f, 5);
			Assert.Equal(i, Game.Gui.GetScore());
		}
		Engine.Swipe(0, -300, 0.15f);
		Engine.Run(0.1f);
		Assert.Equal(26, Game.Gui.GetScore());
		Game.Throw(0, 2, -3, 0);
		Engine.Swipe(0, 700, 0.15f);
		Engine.Run(0.3f);
		Assert.Equal(37, Game.Gui.GetScore());
	}

	[Fact]
	public void FoulsEndTheRound()
	{
		// A wall hit followed by two landings plays the foul sound, turns off input and shows game
		// over about a second later. The loop checks two more cases: a ball at x 7.3, past the
		// right wall's outer face at 7, and a ball at z -10.3, behind the ground's back edge at
		// -10.
		Game.Round();
		// After the wall hit the ball lands at about 0.6 s and again at 1.3 s.
		Game.Throw(0, 2, 3.5f, 5, 0.8f);
		Assert.DoesNotContain("sfx Backyard soccer - foul", Engine.Played);
		Engine.Run(0.7f);
		Assert.Contains("sfx Backyard soccer - foul", Engine.Played);
		Assert.False(Game.Handler._screenManager.IsInputEnabled());
		Assert.DoesNotContain("GuiGameOver", Game.Screens());
		Engine.Run(1);
		Assert.Equal("GuiGameOver", Game.Screens()[0]);
		foreach(float x in new[] { 7.3f, 0 })
		{
			Game.Round();
			Game.Throw(x, 1, x == 0 ? -10.3f : 0, 0);
			Assert.Contains("sfx Backyard soccer - foul", Engine.Played);
			Engine.Run(1);
			Assert.Equal("GuiGameOver", Game.Screens()[0]);
		}
	}

	[Fact]
	public void ClockAddsTimeAndStopsAtZero()
	{
		Game.Round();
		// About 44.4 s are left.
		Game.Gui.SetTimeCount(10);
		Engine.Step();
		Assert.Equal("54", Game.Clock);
		CollectiblesHandler._instance._emPlayModeType = PlayModeType.CashPlay;
		Game.Gui.SetTimeCount(-100);
		Engine.Run(0.5f);
		Assert.Equal("00", Game.Clock);
		Assert.True(Game.Handler._IsGamePaused);
		Assert.DoesNotContain("GuiGameOver", Game.Screens());
	}

	[Fact]
	public void ScoreClampsAndUnlocksAbove1500()
	{
		// The score cannot drop below 0: 3 then -5 gives 0. The full version unlocks only above
		// 1500: a total of 1500 does not unlock it, and 1501 does.
		Game.Menu();
		Game.Gui.SetScore(3);
		Game.Gui.SetScore(-5);
		Assert.Equal(0, Game.Gui.GetScore());
		Game.Gui.SetScore(1500);
		Assert.False(PlayerPrefs.HasKey("IsFullVersionUnlocked"));
		Game.Gui.SetScore(1);
		Assert.True(PlayerPrefs.HasKey("IsFullVersionUnlocked"));
	}

	[Fact]
	public void BuildTypesSetMenuButtons()
	{
		// Every build type other than Free unlocks the full version on scene load. Only
		// FreeWithAlphonso shows Settings, which opens the opt-out popup. Only CustomWithQuit
		// shows ReturnToMenu, which quits, and it hides the Game Center and other-games buttons.
		foreach(eEXTERNAL_Build_Type b in new[] { eEXTERNAL_Build_Type.FreeWithAlphonso, eEXTERNAL_Build_Type.CustomWithQuit, eEXTERNAL_Build_Type.Premium })
		{
			Game.Menu();
			Game.Services.BuildType = b;
			// The build type is changed after Menu has loaded, so the scene is loaded again for it
			// to take effect.
			Engine.LoadScene(1);
			Engine.Run(0.1f);
			Assert.True(PlayerPrefs.HasKey("IsFullVersionUnlocked"));
			Assert.False(Game.On("Button_UnlockFullVersion"));
			Assert.Equal(b == eEXTERNAL_Build_Type.FreeWithAlphonso, Game.On("Settings"));
			Assert.Equal(b == eEXTERNAL_Build_Type.CustomWithQuit, Game.On("ReturnToMenu"));
			Assert.Equal(b != eEXTERNAL_Build_Type.CustomWithQuit, Game.On("Button_GameCenter") || Game.On("Button_OtherGames"));
			if(b == eEXTERNAL_Build_Type.FreeWithAlphonso)
			{
				Game.Click("Settings");
				Assert.Equal("OptOutPOpUp", Game.Screens()[0]);
			}
			if(b == eEXTERNAL_Build_Type.CustomWithQuit)
			{
				Game.Click("ReturnToMenu");
				Assert.Contains("ApplicationQuit", Game.Sent);
			}
		}
	}

	[Fact]
	public void TutorialStepsInOrderWithoutGameOver()
	{
		// Completion events called out of order, 4 down to 1, leave the text as it was. A
		// front-wall hit advances it without scoring. Events 1 to 3 and then ContinueHit show Play
		// and hide Skip. After the ball falls and bounces twice the foul plays, but the ball
		// returns to z -6 and the tutorial stays up instead of game over.
		Game.Load(1, false);
		Game.Click("Button_Play");
		Game.Click("Button_Next");
		Engine.Run(2);
		FootBallTutorial pTutorial = Game.Ball._FootBallTutorial;
		GUIText pText = Engine.Find("TutorialText").GetComponent<GUIText>();
		string pFirst = pText.text;
		for(int i = 4; i > 0; i--)
			pTutorial.OnCompleteTutorialEvent((TutorialCompletes)i);
		Assert.Equal(pFirst, pText.text);
		Game.Throw(0, 2, 3.5f, 5);
		Assert.NotEqual(pFirst, pText.text);
		Assert.Equal(0, Game.Gui.GetScore());
		for(int i = 1; i < 4; i++)
			pTutorial.OnCompleteTutorialEvent((TutorialCompletes)i);
		Assert.False(Game.On("Button_Play"));
		pTutorial.OnCompleteTutorialEvent(TutorialCompletes.ContinueHit);
		Assert.True(Game.On("Button_Play"));
		Assert.False(Game.On("Button_Skip"));
		// The ball falls from the wall and bounces twice.
		Engine.Run(3);
		Assert.Contains("sfx Backyard soccer - foul", Engine.Played);
		Assert.Equal(-6, Game.Ball.transform.position.z, 2);
		Assert.Equal("GuiTutorial", Game.Screens()[0]);
	}
}
