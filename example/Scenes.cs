/*
 * Builds the objects of the game's scenes in code and wires their fields, so the game scripts find
 * everything they reference. Register gives the engine one builder per scene index. BuildGame
 * creates the camera, the handler object with its helper components, the glow, the score popups,
 * hidden prefabs, the football, two yards and the screens, and fills the handler's fields last.
 * Screens are built as inactive roots and listed in the screen manager. The one screen parented
 * under the manager is therefore active and shown first: either the loading screen or a menu.
 * Button names here are the ones the console and the tests click.
 */
using UnityEngine;

/// <summary>
/// Builds the game's two scenes with the real classes, as the engine's editor would: scene 0 is
/// the loading scene, scene 1 the yard with its screens. Art is blank placeholders.
/// </summary>
public static class Scenes
{
	/// <summary>
	/// One AudioClip is made per name, in this order, for the sound handler; the played strings
	/// that the tests assert, such as "sfx Click" and "music menu tune", carry these names, so
	/// renaming a clip changes them.
	/// </summary>
	public static readonly string[] Clips = {
		"Click", "menu tune", "Game Tune", "Night theme", "backyard sfx-ball kick", "backyard soccer - fire",
		"backyard sfx- ball hit on wall", "backyard soccer -Scoreup", "backyard soccer- point increase",
		"backyard soccer- point decrease", "Backyard soccer - foul", "backyard soccer - time powerup", "can fall" };

	/// <summary>
	/// With pLoadingScreen, scene 0 is the game scene whose first screen is the loading screen.
	/// </summary>
	public static void Register(bool pLoadingScreen)
	{
		// Each builder runs when the engine loads that scene index. The lambda captures the flag,
		// so Register must be called again to change it, as Game.Load does on every load.
		Engine.RegisterScene(0, () => { if(pLoadingScreen) BuildGame(true); else Make("LoadingScene", null).AddComponent<LoadingScene>(); });
		Engine.RegisterScene(1, () => BuildGame(false));
	}

	/// <summary>
	/// Position is set before parenting, so x, y and z are world coordinates; with a null parent
	/// the object stays at the root.
	/// </summary>
	static GameObject Make(string pName, GameObject pParent, float x = 0, float y = 0, float z = 0)
	{
		GameObject pObj = new GameObject(pName);
		pObj.transform.position = new Vector3(x, y, z);
		if(pParent != null)
			pObj.transform.parent = pParent.transform;
		return pObj;
	}

	/// <summary>
	/// Trigger boxes report overlaps without blocking the ball; Yard uses them for the collectibles
	/// and the leaves.
	/// </summary>
	static BoxCollider Box(GameObject pObj, float sx, float sy, float sz, bool pTrigger = false)
	{
		BoxCollider pBox = pObj.AddComponent<BoxCollider>();
		pBox.size = new Vector3(sx, sy, sz);
		pBox.isTrigger = pTrigger;
		return pBox;
	}

	/// <summary>
	/// A button is any child carrying a GUIItem; Program.Print lists such children in brackets.
	/// </summary>
	static GameObject Button(string pName, GameObject pScreen)
	{
		GameObject pObj = Make(pName, pScreen);
		pObj.AddComponent<GUIItem>();
		return pObj;
	}

	static GUIText Text(string pName, GameObject pScreen, string pText = "")
	{
		GUIText pGuiText = Make(pName, pScreen).AddComponent<GUIText>();
		pGuiText.text = pText;
		return pGuiText;
	}

	/// <summary>
	/// Buttons are made before the manager component is attached, so they already exist as its
	/// children. Root screens start inactive; a screen given a parent stays active, which is how
	/// the first shown screen is made.
	/// </summary>
	static T Screen<T>(string pName, GameObject pParent, params string[] pButtons) where T : GUIItemsManager
	{
		GameObject pObj = Make(pName, pParent);
		foreach(string pButton in pButtons)
			Button(pButton, pObj);
		if(pParent == null)
			pObj.SetActive(false);
		return pObj.AddComponent<T>();
	}

	/// <summary>
	/// Searches direct children only, by exact name; it returns null when none matches, which would
	/// leave the menu field unset.
	/// </summary>
	static GameObject Find(GUIItemsManager pScreen, string pName)
	{
		foreach(Transform pChild in pScreen.transform)
			if(pChild.gameObject.name == pName)
				return pChild.gameObject;
		return null;
	}

	/// <summary>
	/// Makes pCount popups of one kind, all with the same name and an opaque white texture, under
	/// one parent; Popups("+1", 3, p) gives three objects each named +1.
	/// </summary>
	static GameObject[] Popups(string pName, int pCount, GameObject pParent)
	{
		GameObject[] pPopups = new GameObject[pCount];
		for(int i = 0; i < pCount; i++)
		{
			pPopups[i] = Make(pName, pParent);
			pPopups[i].AddComponent<GUITexture>().color = new Color(1, 1, 1, 1);
			pPopups[i].AddComponent<ScoreAnimation>();
		}
		return pPopups;
	}

	/// <summary>
	/// Builds one yard. The ground box is 14 by 15, centred at z -2.5 with its top at y 0. Three
	/// walls stand around it on layer 8 with ObjectScoreValue set to pWallScore. A time
	/// collectible, a score trigger, leaves and a trash can are also added as children. Both
	/// collectibles are appended to pList, so the two yards fill one shared list.
	/// </summary>
	static GameObject Yard(string pName, int pWallScore, System.Collections.Generic.List<GameObject> pList)
	{
		GameObject pYard = Make(pName, null);
		GameObject pGround = Make("Ground", pYard, 0, -0.5f, -2.5f);
		Box(pGround, 14, 1, 15);
		pGround.tag = "bottomWall";
		pGround.layer = 8;
		// Pairs of name and tag: wall i takes name pWalls[2i] and tag pWalls[2i+1], so i = 2 gives
		// FrontWall tagged frontWall.
		string[] pWalls = { "LeftWall", "sideleftWall", "RightWall", "siderightWall", "FrontWall", "frontWall" };
		// The side walls at x ±6.5 are one unit thick, so their inner faces lie at ±6 and their
		// outer faces at the ground's edge, ±7. The front wall at z 4.5 has its face at z 4.
		Vector3[] pPos = { new Vector3(-6.5f, 2.5f, -2.5f), new Vector3(6.5f, 2.5f, -2.5f), new Vector3(0, 2.5f, 4.5f) };
		Vector3[] pSize = { new Vector3(1, 5, 15), new Vector3(1, 5, 15), new Vector3(14, 5, 1) };
		for(int i = 0; i < 3; i++)
		{
			GameObject pWall = Make(pWalls[i * 2], pYard, pPos[i].x, pPos[i].y, pPos[i].z);
			Box(pWall, pSize[i].x, pSize[i].y, pSize[i].z);
			pWall.tag = pWalls[i * 2 + 1];
			pWall.layer = 8;
			pWall.AddComponent<ObjectScoreValue>()._Score = pWallScore;
		}
		GameObject pTime = Make("TimeCollectible", pYard, -3, 1.5f, 1);
		Box(pTime, 1, 1, 1, true);
		pTime.tag = "Collectibles";
		pTime.AddComponent<TimeValue>()._Score = 5;
		pTime.AddComponent<Rotate>()._RotateSpeed = new Vector3(0, 90, 0);
		GameObject pScore = Make("ScoreTrigger", pYard, 3, 1.5f, 1);
		Box(pScore, 1, 1, 1, true);
		pScore.tag = "Collectibles";
		pScore.AddComponent<ObjectScoreValue>()._Score = 3;
		GameObject pLeaves = Make("Leaves", pYard, 0, 4, 3);
		Box(pLeaves, 4, 1, 1, true);
		pLeaves.tag = "leaves";
		GameObject pTrash = Make("TrashCan", pYard, 5, 0.5f, 3);
		Box(pTrash, 1, 1, 1);
		pTrash.tag = "trash";
		// Every direct child gets ResetTransform; PropsActAndComeBackOnRestart expects a moved
		// trash can to be back at (5, 0.5, 3) after a restart.
		foreach(Transform pChild in pYard.transform)
			pChild.gameObject.AddComponent<ResetTransform>();
		pList.Add(pTime);
		pList.Add(pScore);
		return pYard;
	}

	/// <summary>
	/// Creates a GuiMenu screen and fills its fields from its children by name. It is called once
	/// for the menu listed in the manager and, without a loading screen, a second time for the menu
	/// shown under the manager.
	/// </summary>
	static GuiMenu Menu(GameObject pParent, Material pBallMat, Texture[] pBalls)
	{
		GuiMenu pMenu = Screen<GuiMenu>("GuiMenu", pParent, "Button_Play", "Button_Env1", "Button_Env2",
			"Button_BallArrow1", "Button_BallArrow2", "Button_GameCenter", "Button_OtherGames", "Button_RemoveAds",
			"Button_Credits", "Button_UnlockFullVersion", "Button_SoundOn", "Button_SoundOff", "Button_info",
			"Settings", "ReturnToMenu");
		// The same button object fills both fields of each pair.
		pMenu._Env1 = pMenu._Env1Btn = Find(pMenu, "Button_Env1");
		pMenu._Env2 = pMenu._Env2Btn = Find(pMenu, "Button_Env2");
		pMenu._SoundOn = Find(pMenu, "Button_SoundOn");
		pMenu._SoundOff = Find(pMenu, "Button_SoundOff");
		pMenu._FullVersionButton = Find(pMenu, "Button_UnlockFullVersion");
		pMenu._RemoveAdsButton = Find(pMenu, "Button_RemoveAds");
		pMenu.settingsButton = Find(pMenu, "Settings");
		pMenu._ReturnToMenu = Find(pMenu, "ReturnToMenu");
		pMenu._GoGameCenterBtn = Find(pMenu, "Button_GameCenter");
		pMenu._GoMoreGameBtn = Find(pMenu, "Button_OtherGames");
		// The lock markers and the menu ball with its background are plain children without a
		// GUIItem, so they cannot be clicked.
		pMenu._FullVersionBall = Make("BallLocked", pMenu.gameObject);
		pMenu._FullVersionEnv = Make("SceneLocked", pMenu.gameObject);
		pMenu._FootBall = Make("MenuBall", pMenu.gameObject).transform;
		pMenu._FootBallBG = Make("MenuBallBG", pMenu.gameObject).transform;
		// The menu gets the football's own material, so choosing a ball in the menu changes what
		// the football renders; the tests read BallTexture from the ball for this.
		pMenu._FootBallMat = pBallMat;
		pMenu._BallTexture = pBalls;
		return pMenu;
	}

	static void BuildGame(bool pLoadingScreen)
	{
		// Five textures named Ball1 to Ball5; the shared material starts on Ball1.
		Texture[] pBalls = new Texture[5];
		for(int i = 0; i < pBalls.Length; i++)
			pBalls[i] = new Texture { name = "Ball" + (i + 1) };
		Material pBallMat = new Material { mainTexture = pBalls[0] };

		GameObject pCamera = Make("Main Camera", null, 0, 3, -12);
		pCamera.tag = "MainCamera";
		Camera pCam = pCamera.AddComponent<Camera>();
		CameraScript pCameraScript = pCamera.AddComponent<CameraScript>();
		GameObject pLight = Make("Light", null, 0, 8, -4);

		// The handler object carries the shared helpers; GuiHandler and loadEffect are given the
		// handler directly rather than finding it.
		GameObject pHandlerObj = Make("FootBallHandler", null);
		FootBallHandler pHandler = pHandlerObj.AddComponent<FootBallHandler>();
		GuiHandler pGui = pHandlerObj.AddComponent<GuiHandler>();
		pGui._Handler = pHandler;
		ScoreGuiHandler pScore = pHandlerObj.AddComponent<ScoreGuiHandler>();
		SoundHandler pSound = pHandlerObj.AddComponent<SoundHandler>();
		pSound._Clips = new AudioClip[Clips.Length];
		for(int i = 0; i < Clips.Length; i++)
			pSound._Clips[i] = new AudioClip { name = Clips[i] };
		// Two AudioSources on one object; the field each goes into decides whether it carries
		// effects or music.
		pSound._SfxSource = pHandlerObj.AddComponent<AudioSource>();
		pSound._MusicSource = pHandlerObj.AddComponent<AudioSource>();
		CollectiblesHandler pCollectibles = pHandlerObj.AddComponent<CollectiblesHandler>();
		loadEffect pLoad = pHandlerObj.AddComponent<loadEffect>();
		pLoad._Handler = pHandler;
		pHandlerObj.AddComponent<FPS>();

		GameObject pGlow = Make("Glow", null);
		GenerateEffectsHandler pGlowHandler = pGlow.AddComponent<GenerateEffectsHandler>();
		// Two glow meshes, each with a four-vertex mesh and a 90 degree per second y speed; the
		// tests expect Glow to appear only after Play.
		pGlowHandler._Effects = new EffectAlpha[2];
		for(int i = 0; i < 2; i++)
		{
			GameObject pMesh = Make("GlowMesh", pGlow);
			pMesh.AddComponent<MeshFilter>().mesh = new Mesh { vertices = new Vector3[4] };
			pGlowHandler._Effects[i] = pMesh.AddComponent<EffectAlpha>();
			pGlowHandler._Effects[i]._Speed = new Vector3(0, 90, 0);
		}
		pLoad._GenerateEffects = pGlowHandler;

		GameObject pPopups = Make("ScorePopups", null);
		// Three +1 popups, two each of +2, +5 and +10, and a single wrong popup taken out of its
		// one-element array.
		pScore._Add1 = Popups("+1", 3, pPopups);
		pScore._Add2 = Popups("+2", 2, pPopups);
		pScore._Add5 = Popups("+5", 2, pPopups);
		pScore._Add10 = Popups("+10", 2, pPopups);
		pScore._wrong = Popups("wrong", 1, pPopups)[0];

		// Prefabs that the scripts instantiate lie out of sight.
		GameObject pShadow = Make("Shadow", null, 0, -100, 0);
		pShadow.AddComponent<Renderer>().sharedMaterial = new Material();
		GameObject pLeaves = Make("LeavesParticle", null, 0, -100, 0);
		pLeaves.AddComponent<ParticleSystem>();
		GameObject pTimeUp = Make("TimeUpEffect", null, 0, -100, 0);
		pTimeUp.AddComponent<ParticleSystem>();
		GameObject pTimeDown = Make("TimeDownEffect", null, 0, -100, 0);
		pTimeDown.AddComponent<ParticleSystem>();

		// The ball starts at (0, 0.3, -6) above the ground's top at y 0; its collider is a 0.44
		// box.
		GameObject pBall = Make("FootBall", null, 0, 0.3f, -6);
		pBall.AddComponent<Rigidbody>();
		Box(pBall, 0.44f, 0.44f, 0.44f);
		pBall.AddComponent<Renderer>().sharedMaterial = pBallMat;
		FootBall pFootBall = pBall.AddComponent<FootBall>();
		pFootBall._Handler = pHandler;
		pFootBall._Effect1 = pTimeUp;
		pFootBall._Effect2 = pTimeDown;
		pFootBall._FootBallTrailEffect = pBall.AddComponent<FootBallTrailEffect>();
		// The dust systems are children named Dust, so they move with the ball.
		pFootBall._FootBallTrailEffect._ParticalEmitor = pBall.AddComponent<ParticleEmitter>();
		pFootBall._FootBallDust = pBall.AddComponent<FootBallDustEffect>();
		pFootBall._FootBallDust._FootBallDust = new ParticleSystem[3];
		for(int i = 0; i < 3; i++)
			pFootBall._FootBallDust._FootBallDust[i] = Make("Dust", pBall).AddComponent<ParticleSystem>();
		pFootBall._FootBallTutorial = pBall.AddComponent<FootBallTutorial>();
		pFootBall._FootBallTutorial._FootBall = pFootBall;
		ShadowScript pShadowScript = pBall.AddComponent<ShadowScript>();
		pShadowScript._ShadowPrefab = pShadow;
		pShadowScript._LightSource = pLight;
		// 1 << 8 selects layer 8, the layer Yard gives to the ground and the walls.
		pShadowScript._LayerMask = 1 << 8;
		pShadowScript._MaxShadowHeight = 12;

		// One list across both yards gives the collectibles handler four objects, the street's two
		// first.
		System.Collections.Generic.List<GameObject> pCollectibleList = new System.Collections.Generic.List<GameObject>();
		GameObject pStreet = Yard("StreetWall", 1, pCollectibleList);
		GameObject pHouse = Yard("ResidentialHouse", 2, pCollectibleList);
		pCollectibles._Collectibles = pCollectibleList.ToArray();

		ScreenManager pScreens = Make("ScreenManager", null).AddComponent<ScreenManager>();
		pScreens._Handler = pHandler;
		GuiInfo pOptOut = Screen<GuiInfo>("OptOutPOpUp", null, "Button_Next");
		Text("Text", pOptOut.gameObject, "Choose whether ads may use your data.");
		GuiInfo pInfo = Screen<GuiInfo>("GuiInfo", null, "Button_Next");
		Text("Text", pInfo.gameObject, "Swipe the ball at the walls. Hit them before it bounces twice.");
		GuiCredits pCredits = Screen<GuiCredits>("GuiCredits", null, "Button_Back");
		Text("Text", pCredits.gameObject, "Credits");
		GuiCountDown pCountDown = Screen<GuiCountDown>("GuiCountDown", null, "Button_Pause");
		pCountDown._Score = Text("Score", pCountDown.gameObject);
		pCountDown._TimeCount = Text("Time", pCountDown.gameObject);
		pCountDown._CountDownText = Text("CountDown", pCountDown.gameObject);
		GuiPause pPause = Screen<GuiPause>("GuiPause", null, "Button_Resume", "Button_Restart", "Button_menu");
		pPause._Score = Text("Score", pPause.gameObject);
		pPause._HighScore = Text("HighScore", pPause.gameObject);
		GuiPause pGameOver = Screen<GuiPause>("GuiGameOver", null, "Button_Restart", "Button_menu");
		pGameOver._Score = Text("Score", pGameOver.gameObject);
		pGameOver._HighScore = Text("HighScore", pGameOver.gameObject);
		GuiTutorial pTutorial = Screen<GuiTutorial>("GuiTutorial", null, "Button_Skip", "Button_Play");
		pTutorial._SkipBtn = Find(pTutorial, "Button_Skip");
		pTutorial._PlayBtn = Find(pTutorial, "Button_Play");
		pTutorial._TutorialText = Text("TutorialText", pTutorial.gameObject);
		// The order here sets each screen's index in _Screens. The GuiPause class serves both the
		// pause and the game-over screen, which differ only by name and buttons.
		pScreens._Screens = new GUIItemsManager[] { Menu(null, pBallMat, pBalls), pInfo, pOptOut, pCredits,
			Screen<GUIItemsManager>("GuiEmpty", null), pCountDown, pPause, pGameOver, pTutorial };
		// Exactly one screen is parented under the manager, and it is active because its parent is
		// not null.
		if(pLoadingScreen)
			Screen<LoadingGUIItemsManager>("GuiLoading", pScreens.gameObject);
		else
			Menu(pScreens.gameObject, pBallMat, pBalls);

		// The popup manager lists no screens; the cash promo is its only child and starts active,
		// so it is up on the menu.
		ScreenManager pPopUpScreens = Make("PopUpScreenManager", null).AddComponent<ScreenManager>();
		pPopUpScreens._Screens = new GUIItemsManager[0];
		GuiGameCashPromo pPromo = Screen<GuiGameCashPromo>("GuiGameCashPromo", pPopUpScreens.gameObject, "Button_CashPlay", "Button_Close");
		pPromo._FootBallMat = pBallMat;
		pPromo._BallTextureForCashPlay = new Texture { name = "CashPlayBall" };

		// Handler fields are filled last, after every object they point to exists.
		pHandler._MainCamera = pCam;
		pHandler._CameraScript = pCameraScript;
		pHandler._screenManager = pScreens;
		pHandler._CashplayPopUpScreenManager = pPopUpScreens;
		pHandler._GuiHandler = pGui;
		pHandler._leavesPartical = pLeaves;
		pHandler._Enviroment1 = pStreet;
		pHandler._Enviroment2 = pHouse;
		pHandler._FootBallScript = pFootBall;
		pHandler._Collectibles = pCollectibles;
		pHandler._scoreGuiHandler = pScore;
		pHandler._loadEffect = pLoad;
		pHandler._SoundHandler = pSound;
	}
}
