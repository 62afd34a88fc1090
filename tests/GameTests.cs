using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

static class G
{
	public static ExternalInterfaceHandler X => ExternalInterfaceHandler.Instance;
	public static List<string> Sent => X._Sent;
	public static FootBallHandler H => FootBallHandler._Instance;
	public static FootBall Ball => H._FootBallScript;
	public static GuiHandler Gui => H._GuiHandler;
	public static string Tex => Ball.GetComponent<Renderer>().sharedMaterial.mainTexture.name;
	public static string Clock => Gui._TextTimeCount.text;

	// Each pref given is set to 1 before the scene loads.
	public static void Load(int pScene, bool pLoading, params string[] pPrefs)
	{
		Engine.Reset();
		Sent.Clear();
		X.SetPurchasePaid(false);
		X.BuildType = eEXTERNAL_Build_Type.Free;
		foreach(string p in pPrefs)
			PlayerPrefs.SetInt(p, 1);
		Scenes.Register(pLoading);
		Engine.LoadScene(pScene);
		Engine.Run(0.1f);
	}

	public static void Menu(params string[] pPrefs) => Load(1, false, pPrefs.Append("InitTutorial").ToArray());

	public static void Round(params string[] pPrefs)
	{
		Menu(pPrefs);
		Click("Button_Play");
		Engine.Run(5);
	}

	public static void Click(string pName)
	{
		Assert.True(Engine.Click(pName), pName);
		Engine.Run(0.1f);
	}

	public static bool On(string pName) => Engine.Find(pName) != null;

	public static List<string> Screens() => new[] { H._screenManager, H._CashplayPopUpScreenManager }
		.SelectMany(m => m.transform.Cast<Transform>()).Where(t => t.gameObject.activeSelf).Select(t => t.name).ToList();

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
		G.Load(0, false);
		Assert.Equal(new[] { "InitExternalSDK", "Hide_Banner_Ads" }, G.Sent);
		Engine.Run(2.8f);
		Assert.Equal(2, G.Sent.Count);
		Engine.Run(0.3f);
		Assert.Equal(new[] { "Initialize", "SignIn" }, G.Sent.Skip(2).Take(2));
		Assert.Contains("GuiMenu", G.Screens());
	}

	[Fact]
	public void LoadingScreenOpensMenuThenSignsIn()
	{
		G.Load(0, true);
		FootBallHandler pFirst = G.H;
		Assert.Contains("GuiMenu", G.Screens());
		Engine.Run(2.8f);
		Assert.DoesNotContain("SignIn", G.Sent);
		Engine.Run(0.3f);
		Assert.Contains("SignIn", G.Sent);
		Assert.Contains(G.Sent, s => s.StartsWith("Notification"));
		Assert.NotSame(pFirst, G.H);
	}

	[Fact]
	public void MenuRestoresChoices()
	{
		G.Menu("lastOpenBall", "lastOpenSoundOn");
		Assert.Equal("Ball2", G.Tex);
		Assert.True(G.On("Button_SoundOff"));
		Assert.False(G.On("Button_SoundOn"));
		Assert.Contains("music menu tune", Engine.Played);
		Engine.Played.Clear();
		G.Click("Button_BallArrow2");
		Assert.Empty(Engine.Played);
		Assert.True(G.On("Button_UnlockFullVersion"));
		Assert.False(G.On("Settings") || G.On("ReturnToMenu") || G.On("Button_RemoveAds"));
	}

	[Fact]
	public void BallArrowsWrapAndPlaySavesLastUsable()
	{
		G.Menu();
		G.Click("Button_BallArrow1");
		Assert.Equal("Ball5", G.Tex);
		Assert.True(G.On("BallLocked"));
		G.Click("Button_BallArrow2");
		G.Click("Button_BallArrow2");
		Assert.False(G.On("BallLocked"));
		G.Click("Button_BallArrow2");
		Assert.Equal("Ball3", G.Tex);
		Assert.True(G.On("BallLocked"));
		G.Click("Button_Play");
		Assert.Equal("Ball2", G.Tex);
		Assert.Equal(1, PlayerPrefs.GetInt("lastOpenBall"));
	}

	[Fact]
	public void LockedSceneStillPlaysStreet()
	{
		G.Menu();
		G.Click("Button_Env1");
		Assert.True(G.On("Button_Env2") && G.On("SceneLocked"));
		Assert.False(G.On("Button_Env1"));
		G.Click("Button_Play");
		Assert.True(G.H._Enviroment1.activeSelf);
		Assert.False(G.H._Enviroment2.activeSelf);
		Assert.Equal(0, PlayerPrefs.GetInt("lastOpenEnv", 9));
	}

	[Fact]
	public void SoundButtonsMuteAndPersist()
	{
		G.Menu();
		G.Click("Button_SoundOn");
		Assert.Equal(1, PlayerPrefs.GetInt("lastOpenSoundOn"));
		Engine.Played.Clear();
		G.Click("Button_BallArrow2");
		Assert.Empty(Engine.Played);
		G.Click("Button_SoundOff");
		G.Click("Button_BallArrow2");
		Assert.Equal(0, PlayerPrefs.GetInt("lastOpenSoundOn", 9));
		Assert.Contains("sfx Click", Engine.Played);
	}

	[Fact]
	public void PlayRebuildsStreetThenCountsDown()
	{
		G.Menu();
		Assert.False(G.On("Glow"));
		G.Click("Button_Play");
		Assert.Equal("GuiEmpty", G.Screens()[0]);
		Assert.False(G.On("Ground") || G.On("FrontWall") || G.On("TrashCan"));
		Assert.True(G.On("Glow"));
		Engine.Run(2);
		Assert.All(G.H._Enviroment1.transform.Cast<Transform>(), t => Assert.True(t.gameObject.activeSelf));
		Assert.Contains("GuiCountDown", G.Screens());
		Assert.True(G.H._IsGamePaused);
		Engine.Run(3);
		Assert.False(G.H._IsGamePaused);

		G.Menu("lastOpenEnv");
		G.X.SetPurchasePaid(true);
		G.Click("Button_UnlockFullVersion");
		G.Click("Button_Play");
		Assert.Equal("GuiCountDown", G.Screens()[0]);
		Assert.False(G.H._IsGamePaused);
		Assert.Contains("music Night theme", Engine.Played);
	}

	[Fact]
	public void PurchaseUnlocksOnlyWhenPaid()
	{
		G.Menu();
		G.Click("Button_UnlockFullVersion");
		Assert.Contains("InAppNonConsumable 2", G.Sent);
		Assert.False(PlayerPrefs.HasKey("IsFullVersionUnlocked"));
		Assert.True(G.On("Button_UnlockFullVersion"));
		G.X.SetPurchasePaid(true);
		Engine.Find("GuiMenu").GetComponent<GuiMenu>()._RemoveAdsButton.SetActive(true);
		G.Click("Button_RemoveAds");
		Assert.Equal(1, PlayerPrefs.GetInt("IsRemoveAds"));
		Assert.False(PlayerPrefs.HasKey("IsFullVersionUnlocked"));
		G.Click("Button_UnlockFullVersion");
		Assert.True(PlayerPrefs.HasKey("IsFullVersionUnlocked"));
		Assert.False(G.On("Button_UnlockFullVersion"));
		G.Click("Button_BallArrow1");
		Assert.Equal("Ball5", G.Tex);
		Assert.False(G.On("BallLocked"));
	}

	[Fact]
	public void MenuLinksAndBackQuits()
	{
		G.Menu();
		G.Sent.Clear();
		G.Click("Button_GameCenter");
		G.Click("Button_OtherGames");
		Assert.Equal(new[] { "Show_Score", "MoreGames" }, G.Sent);
		foreach(string[] p in new[] { new[] { "Button_Credits", "GuiCredits", "Button_Back" }, new[] { "Button_info", "GuiInfo", "Button_Next" } })
		{
			G.Click(p[0]);
			Assert.Equal(p[1], G.Screens()[0]);
			G.Click(p[2]);
			Assert.Equal("GuiMenu", G.Screens()[0]);
		}
		Assert.False(Engine.HasQuit);
		Engine.Back();
		Assert.Contains("ApplicationQuit", G.Sent);
		Assert.True(Engine.HasQuit);
	}

	[Fact]
	public void SwipeKicksBallAtWallToScore()
	{
		G.Round();
		Engine.Played.Clear();
		Engine.Swipe(0, 300, 0.15f);
		Engine.Run(0.8f);
		Assert.Equal(1, G.Gui.GetScore());
		Assert.True(G.On("+1"));
		Assert.Contains("sfx backyard sfx- ball hit on wall", Engine.Played);
	}

	[Fact]
	public void ClockCountsDownToGameOver()
	{
		G.Menu();
		G.Click("Button_Play");
		Engine.Run(3);
		Assert.Equal("45", G.Clock);
		Engine.Run(3);
		Assert.Equal("43", G.Clock);
		G.Gui.SetTimeCount(-30);
		Engine.Played.Clear();
		Engine.Run(4);
		Assert.Equal("09", G.Clock);
		Assert.Contains("sfx backyard soccer - time powerup", Engine.Played);
		Assert.DoesNotContain("GuiGameOver", G.Screens());
		Engine.Run(10);
		Assert.True(G.H._IsGamePaused);
		Assert.Equal("GuiGameOver", G.Screens()[0]);
	}

	[Fact]
	public void PropsActAndComeBackOnRestart()
	{
		G.Round();
		GameObject pTime = Engine.Find("TimeCollectible"), pCan = Engine.Find("TrashCan");
		G.Throw(-3, 1.5f, 0, 5);
		Assert.False(pTime.activeSelf);
		Assert.Equal("49", G.Clock);
		G.Throw(5, 0.5f, 2.1f, 5);
		Assert.Contains("sfx can fall", Engine.Played);
		G.Throw(0, 4, 2, 5);
		Assert.True(G.On("LeavesParticle(Clone)"));
		pCan.transform.position = Vector3.zero;
		G.Click("Button_Pause");
		G.Click("Button_Restart");
		Assert.True(pTime.activeSelf);
		Assert.Equal("(5.00, 0.50, 3.00)", pCan.transform.position.ToString());
	}

	[Fact]
	public void HighScoreSentOnlyWhenBeaten()
	{
		G.Round();
		G.Gui.SetScore(12);
		G.Click("Button_Pause");
		GuiPause pPause = Engine.Find("GuiPause").GetComponent<GuiPause>();
		Assert.Equal("12", pPause._Score.text);
		Assert.Equal("12", pPause._HighScore.text);
		Assert.Contains("Send_Score 12", G.Sent);
		Assert.Equal(12, PlayerPrefs.GetInt("highscore"));
		G.Click("Button_Restart");
		G.Sent.Clear();
		G.Gui.SetScore(5);
		G.Gui.SetTimeCount(-100);
		Engine.Run(0.1f);
		pPause = Engine.Find("GuiGameOver").GetComponent<GuiPause>();
		Assert.Equal("5", pPause._Score.text);
		Assert.Equal("12", pPause._HighScore.text);
		Assert.DoesNotContain(G.Sent, s => s.StartsWith("Send_Score"));
	}

	[Fact]
	public void FirstPlayRunsTutorialThenRealRound()
	{
		G.Load(1, false);
		G.Click("Button_Play");
		Assert.Equal("GuiInfo", G.Screens()[0]);
		G.Click("Button_Next");
		Assert.Equal("GuiTutorial", G.Screens()[0]);
		Assert.True(PlayerPrefs.HasKey("InitTutorial"));
		Engine.Run(2);
		G.Click("Button_Skip");
		Assert.Equal("GuiCountDown", G.Screens()[0]);
		Engine.Run(3.5f);
		G.Throw(0, 2, 3.5f, 5);
		Assert.Equal(1, G.Gui.GetScore());
	}

	[Fact]
	public void PauseScreenChoices()
	{
		G.Round();
		G.Click("Button_Pause");
		Assert.True(G.H._IsGamePaused);
		Assert.Equal("GuiPause", G.Screens()[0]);
		G.Click("Button_Resume");
		Assert.Equal("GuiCountDown", G.Screens()[0]);
		G.Click("Button_Pause");
		Engine.Back();
		Engine.Run(0.1f);
		Assert.Equal("GuiCountDown", G.Screens()[0]);
		G.Click("Button_Pause");
		G.Click("Button_Restart");
		Assert.Contains("Show_FullScreen_Ads 2", G.Sent);
		G.Click("Button_Pause");
		G.Sent.Clear();
		G.Click("Button_menu");
		Assert.Contains("Show_FullScreen_Ads 2", G.Sent);
		Assert.False(G.Ball.gameObject.activeSelf);
		Assert.Equal("GuiMenu", G.Screens()[0]);
	}

	[Fact]
	public void CashPlayButtonSwapsBallAndClosesPopup()
	{
		G.Menu();
		G.Click("Button_CashPlay");
		Assert.Equal("CashPlayBall", G.Tex);
		Assert.DoesNotContain("GuiGameCashPromo", G.Screens());
		Assert.Contains("Show_Banner_Ads", G.Sent);
	}

	[Fact]
	public void EffectsFollowTheBall()
	{
		G.Round();
		Assert.True(G.H.GetComponent<FPS>().fps > 0);
		Assert.NotEqual(0, Engine.Find("TimeCollectible").transform.eulerAngles.y);
		Vector3 pShadow = Engine.Find("Shadow(Clone)").transform.position, pBall = G.Ball.transform.position;
		Assert.Equal(0.2, pShadow.y, 2);
		Assert.InRange(pShadow.z - pBall.z, -0.5f, 0.5f);
		G.Throw(0, 2, 3.5f, 5);
		Assert.Contains(G.Ball._FootBallDust._FootBallDust, d => !d.isStopped && d.transform.position.z > 4);
		Engine.Played.Clear();
		Engine.Swipe(0, 700, 0.15f);
		Assert.True(G.Ball._FootBallTrailEffect._ParticalEmitor.emit);
		Assert.Contains("sfx backyard soccer - fire", Engine.Played);
	}

	[Fact]
	public void WallHitBonuses()
	{
		G.Round();
		Engine.Swipe(0, -300, 0.15f);
		Engine.Run(0.8f);
		Assert.Equal(1, G.Gui.GetScore());
		G.Throw(0, 0.25f, 0, 0);
		foreach(int i in new[] { 2, 4, 6, 8, 15 })
		{
			G.Throw(0, 2, 3.5f, 5);
			Assert.Equal(i, G.Gui.GetScore());
		}
		Engine.Swipe(0, -300, 0.15f);
		Engine.Run(0.1f);
		Assert.Equal(26, G.Gui.GetScore());
		G.Throw(0, 2, -3, 0);
		Engine.Swipe(0, 700, 0.15f);
		Engine.Run(0.3f);
		Assert.Equal(37, G.Gui.GetScore());
	}

	[Fact]
	public void FoulsEndTheRound()
	{
		G.Round();
		// After the wall hit the ball lands at about 0.6 s and again at 1.3 s.
		G.Throw(0, 2, 3.5f, 5, 0.8f);
		Assert.DoesNotContain("sfx Backyard soccer - foul", Engine.Played);
		Engine.Run(0.7f);
		Assert.Contains("sfx Backyard soccer - foul", Engine.Played);
		Assert.False(G.H._screenManager.IsInputEnabled());
		Assert.DoesNotContain("GuiGameOver", G.Screens());
		Engine.Run(1);
		Assert.Equal("GuiGameOver", G.Screens()[0]);
		foreach(float x in new[] { 7.3f, 0 })
		{
			G.Round();
			G.Throw(x, 1, x == 0 ? -10.3f : 0, 0);
			Assert.Contains("sfx Backyard soccer - foul", Engine.Played);
			Engine.Run(1);
			Assert.Equal("GuiGameOver", G.Screens()[0]);
		}
	}

	[Fact]
	public void ClockAddsTimeAndStopsAtZero()
	{
		G.Round();
		// About 44.4 s are left.
		G.Gui.SetTimeCount(10);
		Engine.Step();
		Assert.Equal("54", G.Clock);
		CollectiblesHandler._instance._emPlayModeType = PlayModeType.CashPlay;
		G.Gui.SetTimeCount(-100);
		Engine.Run(0.5f);
		Assert.Equal("00", G.Clock);
		Assert.True(G.H._IsGamePaused);
		Assert.DoesNotContain("GuiGameOver", G.Screens());
	}

	[Fact]
	public void ScoreClampsAndUnlocksAbove1500()
	{
		G.Menu();
		G.Gui.SetScore(3);
		G.Gui.SetScore(-5);
		Assert.Equal(0, G.Gui.GetScore());
		G.Gui.SetScore(1500);
		Assert.False(PlayerPrefs.HasKey("IsFullVersionUnlocked"));
		G.Gui.SetScore(1);
		Assert.True(PlayerPrefs.HasKey("IsFullVersionUnlocked"));
	}

	[Fact]
	public void BuildTypesSetMenuButtons()
	{
		foreach(eEXTERNAL_Build_Type b in new[] { eEXTERNAL_Build_Type.FreeWithAlphonso, eEXTERNAL_Build_Type.CustomWithQuit, eEXTERNAL_Build_Type.Premium })
		{
			G.Menu();
			G.X.BuildType = b;
			Engine.LoadScene(1);
			Engine.Run(0.1f);
			Assert.True(PlayerPrefs.HasKey("IsFullVersionUnlocked"));
			Assert.False(G.On("Button_UnlockFullVersion"));
			Assert.Equal(b == eEXTERNAL_Build_Type.FreeWithAlphonso, G.On("Settings"));
			Assert.Equal(b == eEXTERNAL_Build_Type.CustomWithQuit, G.On("ReturnToMenu"));
			Assert.Equal(b != eEXTERNAL_Build_Type.CustomWithQuit, G.On("Button_GameCenter") || G.On("Button_OtherGames"));
			if(b == eEXTERNAL_Build_Type.FreeWithAlphonso)
			{
				G.Click("Settings");
				Assert.Equal("OptOutPOpUp", G.Screens()[0]);
			}
			if(b == eEXTERNAL_Build_Type.CustomWithQuit)
			{
				G.Click("ReturnToMenu");
				Assert.Contains("ApplicationQuit", G.Sent);
			}
		}
	}

	[Fact]
	public void TutorialStepsInOrderWithoutGameOver()
	{
		G.Load(1, false);
		G.Click("Button_Play");
		G.Click("Button_Next");
		Engine.Run(2);
		FootBallTutorial pTutorial = G.Ball._FootBallTutorial;
		GUIText pText = Engine.Find("TutorialText").GetComponent<GUIText>();
		string pFirst = pText.text;
		for(int i = 4; i > 0; i--)
			pTutorial.OnCompleteTutorialEvent((TutorialCompletes)i);
		Assert.Equal(pFirst, pText.text);
		G.Throw(0, 2, 3.5f, 5);
		Assert.NotEqual(pFirst, pText.text);
		Assert.Equal(0, G.Gui.GetScore());
		for(int i = 1; i < 4; i++)
			pTutorial.OnCompleteTutorialEvent((TutorialCompletes)i);
		Assert.False(G.On("Button_Play"));
		pTutorial.OnCompleteTutorialEvent(TutorialCompletes.ContinueHit);
		Assert.True(G.On("Button_Play"));
		Assert.False(G.On("Button_Skip"));
		// The ball falls from the wall and bounces twice.
		Engine.Run(3);
		Assert.Contains("sfx Backyard soccer - foul", Engine.Played);
		Assert.Equal(-6, G.Ball.transform.position.z, 2);
		Assert.Equal("GuiTutorial", G.Screens()[0]);
	}
}
