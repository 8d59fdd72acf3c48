// The host's part of the game: builds the scene and registers the prefabs in code (no scene or
// prefab files; all art is blank sprites), loads StatData.json into StatData, and switches the
// scene on.
using System;
using System.IO;
using Newtonsoft.Json;
using TMPro;
using UnityEngine;
using UnityEngine.UI;

public static class Scene
{
    public static readonly string[] TypeNames = { "Base", "Lazer", "Support", "Shield", "Dash", "Boom" };

    /// <summary>
    /// Created under the main window's panel in Load; the nick command writes into it before
    /// handing it to GameManager.SetUser_NickName.
    /// </summary>
    public static TMP_Text NickNameInput;
    public static UnityAdManager AdManager;

    /// <summary>
    /// Passing false to SetParent keeps the new object's local position, rotation and scale as they
    /// are, rather than preserving its world placement.
    /// </summary>
    public static GameObject Make(string tName, Transform tParent, bool tIsUI = false)
    {
        GameObject tObject = tIsUI ? new GameObject(tName, typeof(RectTransform)) : new GameObject(tName);
        tObject.transform.SetParent(tParent, false);
        return tObject;
    }

    private static T Add<T>(string tName, Transform tParent) where T : Component, new()
    {
        return Make(tName, tParent).AddComponent<T>();
    }

    /// <summary>
    /// Each object is named with its index appended, for example Coin0 to Coin3 for a count of 4.
    /// </summary>
    private static T[] Many<T>(string tName, Transform tParent, int tCount) where T : Component, new()
    {
        T[] tArray = new T[tCount];
        for (int i = 0; i < tCount; i++)
        {
            tArray[i] = Add<T>(tName + i, tParent);
        }
        return tArray;
    }

    private static Sprite[] Sprites(string tName, int tCount)
    {
        Sprite[] tSprites = new Sprite[tCount];
        for (int i = 0; i < tCount; i++)
        {
            tSprites[i] = new Sprite(tName + i);
        }
        return tSprites;
    }

    private static GameObject Prefab(string tName)
    {
        // Every prefab root starts inactive; the builders registered in RegisterPrefabs return
        // such roots.
        GameObject tRoot = new GameObject(tName);
        tRoot.SetActive(false);
        return tRoot;
    }

    /// <summary>
    /// Prefabs are registered before anything else, and the scene is built under an inactive root
    /// that is switched on only at the end, so every field set below is filled in before the root
    /// becomes active.
    /// </summary>
    public static void Load()
    {
        RegisterPrefabs();

        GameObject tScene = new GameObject("Scene");
        tScene.SetActive(false);
        Transform tRoot = tScene.transform;

        StatData tStatData = Add<StatData>("StatData", tRoot);
        // The file is read from the application's base directory, and its JSON members are written
        // onto the existing StatData component; a missing file throws and stops the load.
        JsonConvert.PopulateObject(File.ReadAllText(Path.Combine(AppContext.BaseDirectory, "StatData.json")), tStatData);

        GameObject tInGame = Make("InGame", tRoot);
        // Bullets and coins are later spawned under this InGame object, reached through
        // GameSceneManager.
        Add<GameSceneManager>("GameSceneManager", tRoot).mInGameSceneObject = tInGame;
        for (int i = 0; i < 4; i++)
        {
            // The map's edges at ±150.
            BoxCollider2D tWall = Add<BoxCollider2D>("Wall" + i, tInGame.transform);
            tWall.gameObject.tag = "Wall";
            // Walls 0 and 1 sit at x = 150.5 and x = -150.5, walls 2 and 3 at y = 150.5 and y =
            // -150.5; each is 1 thick, so its inner face lies at ±150, and 302 long, so the walls
            // span -151 to 151 and meet at the corners.
            tWall.transform.localPosition = i < 2 ? new Vector3(i == 0 ? 150.5f : -150.5f, 0) : new Vector3(0, i == 2 ? 150.5f : -150.5f);
            tWall.size = i < 2 ? new Vector2(1, 302) : new Vector2(302, 1);
        }

        CameraFollowObject tCameraRig = Add<CameraFollowObject>("CameraRig", tRoot);
        GameObject tCamera = Make("Camera", tCameraRig.transform);

        CachedManager tCached = Add<CachedManager>("CachedManager", tRoot);
        tCached.IngameCamera = tCamera.AddComponent<Camera>();
        tCached.Camera_AudioListener = tCamera.AddComponent<AudioListener>();
        // There are 24 plane sprites for the player and 24 for bots, 6 skill sprites in each state
        // and 5 shape sprites; the two rank icons keep the order CachedManager documents, crown
        // first and skull second.
        tCached.mUserFlight_Sprite = Sprites("UserFlight", 24);
        tCached.mAIFlight_Sprite = Sprites("AIFlight", 24);
        tCached.mUserSkill_Sprite = Sprites("Skill", 6);
        tCached.mUserSkill_UnActive_Sprite = Sprites("SkillOff", 6);
        tCached.mFlight_RankIcon = new[] { new Sprite("Crown"), new Sprite("Skull") };
        tCached.mScoreObject_Sprite = Sprites("ScoreObject", 5);

        Transform tHUD = Make("HUD", tRoot, true).transform;
        tCached.mSkillBtn_Img = Add<Image>("SkillBtn", tHUD);
        tCached.mSkillBtn_Img_UnActive = Add<Image>("SkillBtnOff", tHUD);
        tCached.mSkillBtn_CoolImg = Add<Image>("SkillCool", tHUD);
        tCached.mUserExp_Gauge = Add<Image>("ExpGauge", tHUD);
        // The eight skill gauges line up with the eight entries of
        // FlightObjectControl.mSkillLevel.
        tCached.mUserSkill_Gauge = Many<Image>("SkillGauge", tHUD, 8);
        tCached.mUserLevel_Text = Add<TMP_Text>("Level", tHUD);
        tCached.mUserLevel_ShadowText = Add<TMP_Text>("LevelShadow", tHUD);
        tCached.mUserSkillPoint_Text = Add<TMP_Text>("SkillPoint", tHUD);
        tCached.mUserCoin_Text = Many<TMP_Text>("Coin", tHUD, 4);
        tCached.mSkillUP_Menu = Make("SkillUpMenu", tHUD, true);
        tCached.mSkillUp_OpenAni = tCached.mSkillUP_Menu.AddComponent<Animation>();
        // The skill-up menu starts hidden, and Program's up command is accepted only while it is
        // active.
        tCached.mSkillUP_Menu.SetActive(false);
        tCached.mRankingBtn = Make("RankingBtn", tHUD, true);
        tCached.mExpFrame = Make("ExpFrame", tHUD, true);
        tCached.mKilledAniObject = Make("Killed", tHUD, true);
        tCached.mKilledAnimator = tCached.mKilledAniObject.AddComponent<Animator>();
        tCached.mKilledNickName = Add<TMP_Text>("KilledName", tCached.mKilledAniObject.transform);
        // The kill banner starts hidden; Program prints "you shot down" only while it is active.
        tCached.mKilledAniObject.SetActive(false);
        tCached.mJoystickController = Add<JoystickController>("Joystick", tHUD);
        tCached.mRanking_NickName = Many<TMP_Text>("RankName", tHUD, 5);
        tCached.mRanking_Score = Many<TMP_Text>("RankScore", tHUD, 5);
        tCached.mRanking_Gauge = Many<Image>("RankGauge", tHUD, 5);
        tCached.mRanking_FlightImg = Many<Image>("RankFlight", tHUD, 5);
        // The five my-frame objects start inactive; an active one is what marks a ranking row with
        // a star in Program.Show.
        tCached.mRanking_MyFrame = new GameObject[5];
        for (int i = 0; i < 5; i++)
        {
            tCached.mRanking_MyFrame[i] = Make("RankMyFrame" + i, tHUD, true);
            tCached.mRanking_MyFrame[i].SetActive(false);
        }
        tCached.mRanking_5_Number = Add<TMP_Text>("Rank5Number", tHUD);

        SoundManager tSound = Add<SoundManager>("SoundManager", tRoot);
        tSound.mEffectSource = tSound.gameObject.AddComponent<AudioSource>();
        // Type.GetFields with no flags returns only public fields, so each public AudioClip field
        // of SoundManager gets a clip named after that field.
        foreach (var tField in typeof(SoundManager).GetFields())
        {
            if (tField.FieldType == typeof(AudioClip))
            {
                tField.SetValue(tSound, new AudioClip(tField.Name));
            }
        }

        Add<GameManager>("GameManager", tRoot);
        Add<GoogleManager>("GoogleManager", tRoot);
        Add<AnalyticsManager>("AnalyticsManager", tRoot);
        Add<FreeCoinTimerManager>("FreeCoinTimerManager", tRoot);
        Add<CoinObjectManager>("CoinObjectManager", tRoot);
        Add<ScoreObjectManager>("ScoreObjectManager", tRoot);
        Add<CFPS>("CFPS", tRoot);
        // Kept in a static field for Program's ad command.
        AdManager = Add<UnityAdManager>("UnityAdManager", tRoot);

        MiniMap tMiniMap = Add<MiniMap>("MiniMap", tHUD);
        tMiniMap.mMiniMapPlayer = Make("Player", tMiniMap.transform, true).transform;
        tMiniMap.mMiniMapCrown = Make("Crown", tMiniMap.transform, true).transform;
        tMiniMap.mMiniMapSkull = Make("Skull", tMiniMap.transform, true).transform;
        // Makes one marker for each slot of the cursor array MiniMap already holds.
        for (int i = 0; i < tMiniMap.mMiniMapCurser.Length; i++)
        {
            tMiniMap.mMiniMapCurser[i] = Make("Cursor" + i, tMiniMap.transform, true).transform;
        }

        // Windows, each with its panel and labels.
        LanguageScript tLanguage = Add<LanguageScript>("LanguageScript", tRoot);
        // There are six label slots: 0 and 1 go to the main window, 2 and 3 to the continue
        // window, 4 to the result window and 5 to the free-coin window, each slot used once.
        tLanguage.mUIText = new TMP_Text[6];
        UIWindowMain tMain = Window<UIWindowMain>("UIWindowMain", tHUD, tLanguage, 0, 1);
        NickNameInput = Add<TMP_Text>("NickNameInput", tMain.mPanel.transform);
        // Only the main window is opened at the start, so the first screen reads "main".
        tMain.mIsOpen = true;
        tMain.mPanel.SetActive(true);
        Window<UIWindowContinueMsg>("UIWindowContinueMsg", tHUD, tLanguage, 2, 3);
        UIWindowResult tResult = Window<UIWindowResult>("UIWindowResult", tHUD, tLanguage, 4);
        tResult.mScore_Text = Add<TMP_Text>("Score", tResult.mPanel.transform);
        tResult.mKill_Text = Add<TMP_Text>("Kill", tResult.mPanel.transform);
        tResult.mCoin_Text = Add<TMP_Text>("Coin", tResult.mPanel.transform);
        tResult.mBestScore_Text = Add<TMP_Text>("BestScore", tResult.mPanel.transform);
        tResult.mBestKill_Text = Add<TMP_Text>("BestKill", tResult.mPanel.transform);
        Window<UIWindowFreeCoin>("UIWindowFreeCoin", tHUD, tLanguage, 5);

        tScene.SetActive(true);
    }

    /// <summary>
    /// Creates the window and its panel, puts each listed label into its LanguageScript slot, and
    /// leaves the panel inactive.
    /// </summary>
    private static T Window<T>(string tName, Transform tParent, LanguageScript tLanguage, params int[] tLabels) where T : UIWindow, new()
    {
        T tWindow = Add<T>(tName, tParent);
        tWindow.mPanel = Make("Panel", tWindow.transform, true);
        tWindow.mOpenAni = tWindow.mPanel.AddComponent<Animation>();
        foreach (int tLabel in tLabels)
        {
            tLanguage.mUIText[tLabel] = Add<TMP_Text>("Label" + tLabel, tWindow.mPanel.transform);
        }
        tWindow.mPanel.SetActive(false);
        return tWindow;
    }

    private static void RegisterPrefabs()
    {
        for (int i = 0; i < 6; i++)
        {
            // The copy gives each lambda its own type; capturing the loop variable directly would
            // leave all twelve lambdas seeing its final value, 6, and reading past the end of
            // TypeNames.
            int tType = i;
            Resources.Register("@FlightUser_" + TypeNames[i], () => Plane(true, tType));
            Resources.Register("@FlightAI_" + TypeNames[i], () => Plane(false, tType));
        }
        for (int i = 0; i < 5; i++)
        {
            // All five shape keys share one builder, so the prefabs differ only by key; the root
            // built by Shape is named "@ScoreObject" without an index.
            Resources.Register("@ScoreObject_" + i, Shape);
        }
        // Coins get a 0.6 trigger radius and bullets 0.3; Bullet's trigger handler tells its
        // targets apart by the "Flight" and "ScoreObject" tags.
        Resources.Register("@Coin", () => Trigger<CoinObjectControl>("@Coin", "Coin", 0.6f).gameObject);
        Resources.Register("@Bullet", () => Trigger<Bullet>("@Bullet", "Bullet", 0.3f).gameObject);
    }

    private static T Trigger<T>(string tName, string tTag, float tRadius) where T : Component, new()
    {
        GameObject tRoot = Prefab(tName);
        tRoot.tag = tTag;
        tRoot.AddComponent<CircleCollider2D>().radius = tRadius;
        return tRoot.AddComponent<T>();
    }

    /// <summary>
    /// Builds one plane: a turning Body with its sprite, and a Head one unit ahead of it on local
    /// y, so that DoFireAttack's head-minus-body vector is the plane's forward direction.
    /// </summary>
    private static GameObject Plane(bool tIsUser, int tType)
    {
        GameObject tRoot = Prefab((tIsUser ? "@FlightUser_" : "@FlightAI_") + TypeNames[tType]);
        FlightObjectControl tFlight = tIsUser ? tRoot.AddComponent<Flight_User>() : tRoot.AddComponent<Flight_AI>();
        tFlight.mObjectAnimator = tRoot.AddComponent<Animator>();

        tFlight.mpFlightTrans = Make("Body", tRoot.transform).transform;
        tFlight.mFlight_Image = tFlight.mpFlightTrans.gameObject.AddComponent<SpriteRenderer>();
        tFlight.mpFlightHeadTrans = Make("Head", tFlight.mpFlightTrans).transform;
        tFlight.mpFlightHeadTrans.localPosition = new Vector3(0, 1);

        // The crash collider sits on a child tagged "Flight", which is why Bullet finds the plane
        // through GetComponentInParent; its radius is 1.6.
        CircleCollider2D tCrash = Add<CircleCollider2D>("Crash", tRoot.transform);
        tCrash.radius = 1.6f;
        tCrash.gameObject.tag = "Flight";
        tCrash.gameObject.AddComponent<FlightCrashCheck>().mFlight = tFlight;
        tFlight.mCollider = tCrash;

        tFlight.mHPGaugeObject = Make("HPGauge", tRoot.transform);
        tFlight.mHPGauge = tFlight.mHPGaugeObject.AddComponent<Image>();
        tFlight.mFlight_Profile_NickName = Add<TMP_Text>("NickName", tRoot.transform);
        tFlight.mFlight_Profile_Exp = Add<TMP_Text>("Exp", tRoot.transform);
        tFlight.mFlight_Profile_Icon = Add<Image>("Icon", tRoot.transform);

        SubFlightControl tSub = Add<SubFlightControl>("SubFlight", tRoot.transform);
        tSub.mParentFlight = tFlight;
        tSub.mParentFlight_Trans = tFlight.mpFlightTrans;
        tSub.mParentHeadTrans = tFlight.mpFlightHeadTrans;
        for (int i = 0; i < 4; i++)
        {
            // Four drone slots are made, and only the first gets a fire-direction point, one unit
            // ahead of it.
            tSub.mSubFlight_Trans[i] = Make("Drone" + i, tSub.transform).transform;
        }
        tSub.mSubFlight_FireDir = Make("FireDir", tSub.mSubFlight_Trans[0]).transform;
        tSub.mSubFlight_FireDir.localPosition = new Vector3(0, 1);
        tFlight.mSubFlightControl = tSub;

        ShieldRotate tShield = Add<ShieldRotate>("Shield", tRoot.transform);
        tShield.mShieldTrans = tShield.transform;
        // The shield spins at 3 around the z axis.
        tShield.mRotateSpeed = new Vector3(0, 0, 3);
        tFlight.mShieldObject = tShield.gameObject;

        if (tFlight is Flight_User tUser)
        {
            // Only the player's plane gets a camera point and a 20-radius trigger tagged
            // "UserArea".
            tUser.mCameraFollowObject = Make("CameraPoint", tRoot.transform).transform;
            tUser.mAI_ContactArea = Make("UserArea", tRoot.transform);
            tUser.mAI_ContactArea.tag = "UserArea";
            tUser.mAI_ContactArea.AddComponent<CircleCollider2D>().radius = 20f;
        }
        return tRoot;
    }

    private static GameObject Shape()
    {
        ScoreObjectControl tShape = Trigger<ScoreObjectControl>("@ScoreObject", "ScoreObject", 1f);
        tShape.gameObject.AddComponent<Animator>();
        // The collider that Trigger added becomes mCollider, so ColliderEnable and ColliderDisable
        // switch the same trigger that bullets hit.
        tShape.mCollider = tShape.GetComponent<CircleCollider2D>();
        tShape.mSpriteTrans = Make("Sprite", tShape.transform).transform;
        tShape.mSprite = tShape.mSpriteTrans.gameObject.AddComponent<SpriteRenderer>();
        tShape.mHPGaugeObject = Make("HPGauge", tShape.transform);
        tShape.mHPGauge = tShape.mHPGaugeObject.AddComponent<Image>();
        tShape.mHPLerpGauge = Add<Image>("LerpGauge", tShape.mHPGaugeObject.transform);
        // The HP control is given a reference back to the shape it belongs to.
        tShape.mHPControl = tShape.mHPGaugeObject.AddComponent<HPControl>();
        tShape.mHPControl.mObject = tShape;
        return tShape.gameObject;
    }
}
