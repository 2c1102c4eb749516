using System.Linq;
using UnityEngine;

/// <summary>
/// Builds the game's scenes in code, as Unity would load them from the editor's scene files: each
/// object the scripts look up and each prefab they make, with blank textures and empty clips.
/// Scenes: 0 "MainManuScene", 1 "Impossible 3D" (normal mode), 2 "Tournament" (tournament mode).
/// </summary>
public static class GameScenes
{
    public static void Register(eEXTERNAL_Build_Type buildType)
    {
        Host.ClearScenes();
        Host.RegisterScene("MainManuScene", () =>
        {
            Platform(buildType);
            Handler(GameSceneHandler.eGameStates.None, false);
        });
        Host.RegisterScene("Impossible 3D", () => Game(buildType, GameSceneHandler.eGameStates.NormalMode));
        Host.RegisterScene("Tournament", () => Game(buildType, GameSceneHandler.eGameStates.M_Sports_Mode));
    }

    static GameObject Make(string name, Vector3 position, GameObject parent = null)
    {
        var obj = new GameObject(name);
        obj.transform.position = position;
        if (parent != null) obj.transform.parent = parent.transform;
        return obj;
    }

    static GameObject Make(string name, GameObject parent = null) => Make(name, Vector3.zero, parent);
    static GameObject Prefab(string name) => Host.MakePrefab(Make(name));
    static Texture Blank(string name) => new Texture(name);

    static GUITexture Picture(GameObject obj, Rect inset)
    {
        GUITexture texture = obj.AddComponent<GUITexture>();
        texture.texture = Blank(obj.name);
        texture.pixelInset = inset;
        return texture;
    }

    static T Item<T>(string name, Rect inset, GameObject screen) where T : GUIItem, new()
    {
        GameObject obj = Make(name, screen);
        Picture(obj, inset);
        return obj.AddComponent<T>();
    }

    static GUIText Text(string name, string text, GameObject parent)
    {
        GUIText label = Make(name, parent).AddComponent<GUIText>();
        label.text = text;
        return label;
    }

    /// <summary>The game over screen's buttons: four a row, from the top.</summary>
    public static Rect Cell(int index) => new Rect(120 + index % 4 * 170, 290 - index / 4 * 90, 150, 70);

    static void Platform(eEXTERNAL_Build_Type buildType)
    {
        GameObject platform = Make("ExternalInterfaceHandler");
        platform.AddComponent<ExternalInterfaceHandler>().BuildType = buildType;
        platform.AddComponent<AdsHandler>();
    }

    static void Handler(GameSceneHandler.eGameStates mode, bool adsEnable)
    {
        GameSceneHandler handler = Make("GameSceneHandler").AddComponent<GameSceneHandler>();
        handler._eGameStates = mode;
        handler._AdsEnable = adsEnable;
    }

    static TrackInfo Track(string name, float x, float z)
    {
        GameObject track = Make(name, new Vector3(x, 0, z));
        return new TrackInfo
        {
            trackName = name,
            track = track,
            totalLoops = 2,
            trackRefPoint = Make("End", new Vector3(x, 0, z + 60), track).transform,
            obstacleCreatPoint = Make("ObstaclePoint", new Vector3(x, 1, z + 30), track).transform,
        };
    }

    static GameObject Obstacle(GameObject obj, float height)
    {
        obj.tag = "Enemy";
        obj.transform.localScale = new Vector3(1, height, 1);
        obj.AddComponent<Collider>().isTrigger = true;
        return obj;
    }

    static void Game(eEXTERNAL_Build_Type buildType, GameSceneHandler.eGameStates mode)
    {
        GameObject camera = Make("Main Camera", new Vector3(0, 6, -10));
        camera.tag = "MainCamera";
        camera.AddComponent<Camera>();
        AudioSource music = camera.AddComponent<AudioSource>();
        music.clip = new AudioClip("music");
        camera.AddComponent<SoundManager>();
        camera.AddComponent<CameraHandler>();

        GameObject sound = Make("SoundManager");
        SoundManagerFinal soundManager = sound.AddComponent<SoundManagerFinal>();
        soundManager.SFX = sound.AddComponent<AudioSource>();
        soundManager.Music = music;
        soundManager._SfxSounds = new[] { "three", "two", "one", "go", "click", "jump" }.Select(n => new AudioClip(n)).ToArray();

        Platform(buildType);
        Handler(mode, true);
        Make("FentaNorHandler").AddComponent<FentaNorHandler>();
        Picture(Make("CheckForPause"), new Rect(720, 400, 80, 80));

        // The track: two tracks of 60 units, each with a second environment waiting aside.
        GameObject level = Make("LEVELMANAGER");
        TrackLevelHandler trackHandler = level.AddComponent<TrackLevelHandler>();
        ObstacleCreation obstacles = level.AddComponent<ObstacleCreation>();
        SurfaceMovement surface = Make("SurfaceManager", level).AddComponent<SurfaceMovement>();
        surface.enabled = false;
        trackHandler.firstTrack = new[] { Track("Track1", 0, 0), Track("Track1Desert", 40, 0) };
        trackHandler.secondTrack = new[] { Track("Track2", 0, 60), Track("Track2Desert", 40, 60) };
        trackHandler.mainCamera = camera.transform;
        trackHandler.surfaceMovement = surface;
        surface.firstTrack = trackHandler.firstTrack[0].track.transform;
        surface.secondTrack = trackHandler.secondTrack[0].track.transform;
        surface.Track1Reference = trackHandler.firstTrack[0].trackRefPoint;
        surface.Track2Referece = trackHandler.secondTrack[0].trackRefPoint;
        surface._TrackLevelHandler = trackHandler;
        surface._ObstacleCreation = obstacles;

        GameObject stone = Obstacle(Prefab("Stone"), 2);
        GameObject wall = Obstacle(Prefab("Wall"), 3);
        GameObject fallingSet = Prefab("FallingRock");
        FallingObstacle falling = Obstacle(Make("Rock", new Vector3(0, 5, 0), fallingSet), 1).AddComponent<FallingObstacle>();
        falling._moveTowardsPoint = Make("Landing", fallingSet).transform;
        falling._StartMovementAtDistance = 20;
        obstacles._Levels = new[]
        {
            new ObstacleInfo { name = "Stones", obstaclePrefab = new[] { stone, wall }, levelDuration = 20 },
            new ObstacleInfo { name = "Rocks", obstaclePrefab = new[] { fallingSet, stone }, levelDuration = 1000 },
        };

        // The explosion: a few stones that fly apart.
        GameObject explosion = Prefab("create_stone");
        explosion.AddComponent<StoneExplosion>();
        foreach (float x in new[] { -1.5f, 0, 1.5f })
        {
            GameObject piece = Make("stone", new Vector3(x, 0, 0), explosion);
            piece.tag = "stone";
            piece.AddComponent<Rigidbody>();
            piece.AddComponent<Collider>();
        }

        GameObject revive = Prefab("ReviVepage");
        ReviveScript reviveScript = revive.AddComponent<ReviveScript>();
        reviveScript.ExplosionPrefab = explosion;
        reviveScript.Pause = Make("Pause", revive);
        Item<GUIItemButton>("Video", new Rect(250, 200, 140, 70), revive);
        Item<GUIItemButton>("CloseButton", new Rect(410, 200, 140, 70), revive);

        GameObject player = Prefab("Player");
        player.tag = "Player";
        player.AddComponent<CubeController>().enabled = false;
        PlayerCollider playerCollider = player.AddComponent<PlayerCollider>();
        playerCollider.ExplosionPrefab = explosion;
        playerCollider.RevivePage = revive;
        player.AddComponent<Rigidbody>().useGravity = false;
        player.AddComponent<MeshRenderer>();
        player.AddComponent<Collider>();

        GameObject countDown = Prefab("CountDown");
        Picture(countDown, new Rect(350, 190, 100, 100));
        CountDown count = countDown.AddComponent<CountDown>();
        count.countDown = new[] { Blank("two"), Blank("one"), Blank("go") };
        count.numbers_Sound = new[] { new AudioClip("get_ready") };
        count.go_Sound = new AudioClip("go");

        GameObject optOut = Prefab("OptOutPopUp");
        optOut.AddComponent<MyOptOutPopUp>();
        Text("OptOutText", "Opt out of personalised ads in your phone's settings", optOut);
        Item<GUIItemButton>("Close", new Rect(330, 20, 140, 50), optOut);

        GameObject manager = Make("MyScreenManager");
        ScreenManager screens = manager.AddComponent<ScreenManager>();
        screens._Screens = new[] { HomePage(), Backdrop("AlphaBg", new Rect(0, 0, 800, 480)), Backdrop("PauseButton", new Rect(720, 400, 80, 80)),
            Backdrop("PauseScreen", new Rect(200, 140, 400, 200)), GameOverScreen() };

        GameObject areYouSure = Make("AreYouSureScreen");
        areYouSure.AddComponent<AreYouSureScript>();
        Text("Question", "Are you sure?", areYouSure);

        GameManager gameManager = Make("GameManager").AddComponent<GameManager>();
        gameManager._SurfaceMovement = surface;
        gameManager._MainAudioSource = music;
        gameManager._ObstaclesCreation = obstacles;
        gameManager._OptOutPopUp = optOut;
        gameManager.AreYouSureScreen = areYouSure;

        StatusOfGame status = Make("StatusOfGame").AddComponent<StatusOfGame>();
        status.onStartLoad = new[] { countDown, player };
        status.playerCreatePosition = new Vector3(0, 1, 0);
        status.moveSurface = surface;
        status._screenManager = screens;

        Make("AdsReceiver").AddComponent<AdsReceiver>()._screenManager = screens;
        GameObject inGame = Make("MyInGameElements");
        inGame.AddComponent<GUIText>();
        inGame.AddComponent<MyInGameElements>();
        Make("TestGameOver").AddComponent<TestGameOver>();
    }

    static GameObject Backdrop(string name, Rect inset)
    {
        GameObject screen = Prefab(name);
        Picture(screen, inset);
        return screen;
    }

    static GameObject Fitted(GameObject obj, Rect layout)
    {
        Picture(obj, default);
        obj.AddComponent<SpriteData>()._LayoutRect = layout;
        obj.AddComponent<SpriteStartUpScript>();
        return obj;
    }

    static GameObject HomePage()
    {
        GameObject page = Prefab("MyMainPage");
        MyHomeScreenManager home = page.AddComponent<MyHomeScreenManager>();
        home._EnableObject = Fitted(Make("Title", page), new Rect(200, 360, 400, 100));
        home._PlayButton = Fitted(Make("Play", page), new Rect(300, 200, 200, 80));
        home._PlayButton.AddComponent<GUIItemButton>();
        Fitted(Make("Setting", page), new Rect(630, 40, 150, 70)).AddComponent<GUIItemButton>();
        GameObject bestTime = Make("BestTime", page);
        bestTime.AddComponent<GUIText>();
        bestTime.AddComponent<MyHighScore>();
        return page;
    }

    static GameObject GameOverScreen()
    {
        GameObject screen = Prefab("GameOverScreen");
        MyGameOverScreen gameOver = screen.AddComponent<MyGameOverScreen>();
        GUIItemButton playAgain = Item<GUIItemButton>("PlayAgain", Cell(0), screen);
        GUIItemButton home = Item<GUIItemButton>("Home", Cell(1), screen);
        GUIToggleButton sound = Item<GUIToggleButton>("On", Cell(2), screen);
        sound._TextureForState = new[] { Blank("sound_on"), Blank("sound_off") };
        GUIItemButton setting = Item<GUIItemButton>("Setting", Cell(3), screen);
        GUIItemButton android = Item<GUIItemButton>("HighScoreAndroidButton", Cell(4), screen);
        GUIItemButton ios = Item<GUIItemButton>("HighScoreIOSButton", Cell(5), screen);
        GUIItemButton signIn = Item<GUIItemButton>("GoogleSignInButton ", Cell(6), screen);
        GUIItemButton removeAds = Item<GUIItemButton>("RemoveAdds", Cell(7), screen);
        Item<GUIItemButton>("Attempts0", Cell(8), screen);
        GUIItemButton quit = Item<GUIItemButton>("ReturnToMenu", Cell(9), screen);

        gameOver._RePlay = playAgain;
        gameOver._PlayButton = playAgain.gameObject;
        gameOver.HomebuttonHide = home.gameObject;
        gameOver._HighScoreAndroid = android;
        gameOver.HighScoreAndroid = android.gameObject;
        gameOver._HighScoreIOS = ios;
        gameOver.ReturnToMenu = quit.gameObject;
        gameOver.onGameOverSound = new AudioClip("game_over");
        gameOver.onGameStartClip = new AudioClip("game_start");
        gameOver.delay = 1f;
        Host.SetField(gameOver, "soundObject", sound.gameObject);
        Host.SetField(gameOver, "OptOutBtn", setting.gameObject);
        Host.SetField(gameOver, "mRemoveAds", removeAds);
        Host.SetField(gameOver, "mGoogleSignInButton", signIn);
        Host.SetField(gameOver, "GoogleSignInText", Text("SignInLabel", "", screen));
        Host.SetField(gameOver, "mGoogleLogoImage", Picture(Make("GoogleLogo", screen), new Rect(20, 20, 60, 60)));
        Host.SetField(gameOver, "_TimeTaken", Text("TimeTaken", "", screen));
        return screen;
    }
}
