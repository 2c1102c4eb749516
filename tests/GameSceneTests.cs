/*
 * Plays the built game scenes end to end through the Play helpers. Level clears PlayerPrefs and
 * static flags, registers the scenes for a build type and loads a level. Tap presses the centre of
 * a named GUI texture, Seconds advances whole frames, and Output holds the console text where
 * sound and platform calls appear as "[sound]" and "[platform]" lines. Objects are found by name,
 * with "(Clone)" marking prefabs instantiated at run time. Singletons and PlayerPrefs outlive a
 * test, so each test starts with Level or Scene, and the assembly turns off parallel runs.
 */
using System.Linq;
using UnityEngine;
using Xunit;
using static Play;

/// <summary>The game scene that the example builds.</summary>
public class GameSceneTests
{
    /// <summary>
    /// Read through properties so each access sees the current singleton and the current player,
    /// which is null until Play spawns the cube and again once it is destroyed.
    /// </summary>
    static StatusOfGame Status => StatusOfGame.instance;
    static GameObject Player => Find("Player(Clone)");

    [Fact]
    public void HomePageShowsBestTimeAndPlayStartsARun()
    {
        Level(1);
        // With PlayerPrefs cleared the best time reads as zero; the level is loaded again so the
        // stored 12.5 is read and shown to two decimals with a " Sec" suffix.
        Assert.Equal("0.00 Sec", Find("BestTime").GetComponent<GUIText>().text);
        PlayerPrefs.SetFloat("BestTime", 12.5f);
        Host.Load(1);
        Host.Frames(2);
        Assert.Equal("12.50 Sec", Find("BestTime").GetComponent<GUIText>().text);
        Tap("Play");
        // Play spawns the cube at (0, 1, 0), adds the countdown and its dimmed background, and
        // removes the home page.
        Assert.Equal(new Vector3(0, 1, 0), Player.transform.position);
        Assert.NotNull(Find("CountDown(Clone)"));
        Assert.NotNull(Find("AlphaBg(Clone)"));
        Assert.Null(Find("MyMainPage(Clone)"));
    }

    [Fact]
    public void SettingOpensTheOptOutPopupAndPlayWaitsUntilItCloses()
    {
        Level(1);
        Tap("Setting");
        Assert.NotNull(Find("OptOutPopUp(Clone)"));
        // While the popup is open a Play tap spawns nothing; after Close the same tap starts a
        // run.
        Tap("Play");
        Assert.Null(Player);
        Tap("Close");
        Assert.Null(Find("OptOutPopUp(Clone)"));
        Tap("Play");
        Assert.NotNull(Player);
    }

    [Fact]
    public void CountdownStepsEachSecondThenStartsTrackAndCube()
    {
        Level(1);
        Tap("Play");
        // Countdown timing: at 1.05 s only "three" has played; by 4.15 s "one" and "go" have
        // followed each other, yet the track is still stopped; by 5.15 s the state is RUNNING, the
        // track and cube controller are enabled, the pause button is up and the countdown is gone.
        // StartRun waits 5.2 s to get past this.
        Seconds(1.05f);
        Assert.Contains("[sound] three", Output);
        Assert.DoesNotContain("[sound] two", Output);
        Seconds(3.1f);
        Assert.Contains("[sound] one\n[sound] go", Output.Replace("\r", ""));
        Assert.False(Find("LEVELMANAGER/SurfaceManager").GetComponent<SurfaceMovement>().enabled);
        Seconds(1);
        Assert.Equal(StatusOfGame.gameState.RUNNING, Status.stateOfGame);
        Assert.True(Find("LEVELMANAGER/SurfaceManager").GetComponent<SurfaceMovement>().enabled);
        Assert.True(Player.GetComponent<CubeController>().enabled);
        Assert.NotNull(Find("PauseButton(Clone)"));
        Assert.Null(Find("CountDown(Clone)"));
    }

    [Fact]
    public void SlowMotionHalvesEachStep()
    {
        Level(1);
        // Only an object with this name needs to exist; reaching RUNNING after 2.6 s, against more
        // than 4.15 s above, shows each countdown step at half length.
        new GameObject("SlowMotion(Clone)");
        Tap("Play");
        Seconds(2.6f);
        Assert.Equal(StatusOfGame.gameState.RUNNING, Status.stateOfGame);
    }

    [Fact]
    public void TapJumpsTheCubeOnAParabolaOnceFromTheGround()
    {
        Level(1);
        StartRun();
        // The first tap plays one jump sound; at 1.38 s the cube is near the top, y 10.5 to 11,
        // and a tap there adds no sound, so a jump starts only from the ground. By 2.83 s it is
        // back at y 1, and tapping the pause button does not count as a jump either.
        Host.Tap(400, 100);
        Assert.Equal(1, Count("[sound] jump"));
        Seconds(1.38f);
        Assert.InRange(Player.transform.position.y, 10.5f, 11.001f);
        Host.Tap(400, 100);
        Assert.Equal(1, Count("[sound] jump"));
        Seconds(1.45f);
        Assert.Equal(1, Player.transform.position.y, 3);
        Tap("CheckForPause");
        Assert.Equal(1, Count("[sound] jump"));
    }

    [Fact]
    public void TracksMoveLoopAndGetObstacles()
    {
        Level(1);
        StartRun();
        Player.transform.position = new Vector3(0, 50, 0);
        SurfaceMovement surface = Find("LEVELMANAGER/SurfaceManager").GetComponent<SurfaceMovement>();
        // At the start the first track lies behind the origin; after 3.5 s it has looped to the
        // Track2Referece position and its ObstaclePoint carries one Enemy-tagged obstacle.
        Assert.True(surface.firstTrack.position.z < 0);
        Seconds(3.5f);
        Assert.Equal(surface.Track2Referece.position, surface.firstTrack.position);
        Transform point = Find("Track1/ObstaclePoint").transform;
        Assert.Equal(1, point.childCount);
        Assert.Equal("Enemy", point.GetChild(0).tag);
        Assert.Equal("Track1", surface.firstTrack.name);
        // Six seconds later the looping has brought in the desert track at the same reference
        // position, again with one obstacle.
        Seconds(6);
        Assert.Equal("Track1Desert", surface.firstTrack.name);
        Assert.Equal(surface.Track2Referece.position, surface.firstTrack.position);
        Assert.Equal(1, Find("Track1Desert/ObstaclePoint").transform.childCount);
        TrackLevelHandler tracks = Find("LEVELMANAGER").GetComponent<TrackLevelHandler>();
        // After two calls with 0 the index is 0 and Track1 is first again.
        tracks.updateLooping(0);
        tracks.updateLooping(0);
        Assert.Equal(0, tracks.firstTrackIndex);
        Assert.Equal("Track1", surface.firstTrack.name);
    }

    [Fact]
    public void ObstaclesComeFromTheCurrentLevelInShuffledOrder()
    {
        Level(1);
        ObstacleCreation obstacles = GameManager.instance._ObstaclesCreation;
        Transform point = new GameObject("Point").transform;
        // At game time 0 two creations give Stone and Wall in either order, so the level's set is
        // handed out shuffled; at time 21 the next two come from a set of FallingRock and Stone.
        obstacles.CreateObstacle(point);
        obstacles.CreateObstacle(point);
        Assert.Equal(new[] { "Stone(Clone)", "Wall(Clone)" }, new[] { point.GetChild(0).name, point.GetChild(1).name }.OrderBy(n => n));
        Status._GameTime = 21;
        obstacles.CreateObstacle(point);
        obstacles.CreateObstacle(point);
        Assert.Equal(new[] { "FallingRock(Clone)", "Stone(Clone)" }, new[] { point.GetChild(2).name, point.GetChild(3).name }.OrderBy(n => n));
        Status._GameTime = 0;
        // Back at time 0, Init starts again from the first set, so the fifth obstacle is Stone or
        // Wall.
        obstacles.Init();
        obstacles.CreateObstacle(point);
        Assert.Contains(point.GetChild(4).name, new[] { "Stone(Clone)", "Wall(Clone)" });
    }

    [Fact]
    public void FallingObstacleMovesToItsPointOnceThePlayerIsNear()
    {
        // The scene holds just an object named Player(Clone) at the origin.
        Scene(() => new GameObject("Player(Clone)"));
        FallingObstacle falling = new GameObject("Rock").AddComponent<FallingObstacle>();
        falling.transform.position = new Vector3(0, 5, 20);
        falling._moveTowardsPoint = new GameObject("Landing").transform;
        falling._moveTowardsPoint.position = new Vector3(0, 1, 4);
        Seconds(1);
        // At z 20 the rock stays put for a second; moved to z 6 it starts toward its landing
        // point.
        Assert.Equal(new Vector3(0, 5, 20), falling.transform.position);
        falling.transform.position = new Vector3(0, 5, 6);
        Seconds(0.2f);
        // Worked example: from (0, 5, 6) to (0, 1, 4) the offset is (0, -4, -2), of length 2 times
        // root 5; 0.2 s covers 2 units, a speed of 10, giving a step of (0, -4, -2) over root 5.
        // The remaining 2.47 units take under a second, and the rock stops exactly on the point.
        Assert.Equal(new Vector3(0, 5 - 4 / Mathf.Sqrt(5), 6 - 2 / Mathf.Sqrt(5)), falling.transform.position);
        Seconds(1);
        Assert.Equal(new Vector3(0, 1, 4), falling.transform.position);
    }

    [Fact]
    public void RunTimeCountsWhileRunningAndIsShownAndSaved()
    {
        Level(1);
        Tap("Play");
        // During the countdown the clock stays at 0; about 2 s after the run begins, near 5.1 s,
        // it reads about 2.
        Seconds(3);
        Assert.Equal(0, Status._GameTime);
        Seconds(4.1f);
        Assert.InRange(Status._GameTime, 1.9f, 2.1f);
        // By 12.7 s the run has met the first obstacle, 7.5 s into it, so the time then freezes
        // and is copied to the in-game elements, the saved best time and the TimeTaken label.
        Seconds(5.6f);
        float time = Status._GameTime;
        Seconds(1);
        Assert.Equal(time, Status._GameTime);
        Assert.Equal(time, MyInGameElements.instance.gameTime);
        Assert.Equal(time, PlayerPrefs.GetFloat("BestTime"));
        // The label truncates to hundredths and appends a space: 7.456 becomes (int)745.6 = 745,
        // times 0.01 is 7.45, shown as "7.45 ".
        Assert.Equal((int)(time * 100f) * 0.01f + " ", Find("TimeTaken").GetComponent<GUIText>().text);
    }

    /// <summary>
    /// Rows: Free ends the run at once; Premium on level 1 offers a revive and keeps the cube;
    /// Premium on level 2 ends the run; Demo shows both screens; Developer shows neither, and the
    /// cube is gone.
    /// </summary>
    [Theory]
    [InlineData(eEXTERNAL_Build_Type.Free, 1, false, true)]
    [InlineData(eEXTERNAL_Build_Type.Premium, 1, true, false)]
    [InlineData(eEXTERNAL_Build_Type.Premium, 2, false, true)]
    [InlineData(eEXTERNAL_Build_Type.Demo, 1, true, true)]
    [InlineData(eEXTERNAL_Build_Type.Developer, 1, false, false)]
    public void HittingAnEnemyFollowsTheBuildType(eEXTERNAL_Build_Type buildType, int level, bool revive, bool gameOver)
    {
        Level(level, buildType);
        RunIntoObstacle();
        // Every build type stops the track and spawns the create_stone effect.
        Assert.False(Find("LEVELMANAGER/SurfaceManager").GetComponent<SurfaceMovement>().enabled);
        Assert.NotNull(Find("create_stone(Clone)"));
        Assert.Equal(revive, Find("ReviVepage(Clone)") != null);
        Assert.Equal(gameOver, Find("GameOverScreen(Clone)") != null);
        // The cube survives only when a revive is offered without a game over screen.
        Assert.Equal(revive && !gameOver, Player != null);
        if (gameOver) Assert.Equal(StatusOfGame.gameState.GAMEOVER, Status.stateOfGame);
    }

    [Fact]
    public void VideoAnsweredTrueRevivesAndTheNextHitEndsTheRun()
    {
        Level(1, eEXTERNAL_Build_Type.Premium);
        RunIntoObstacle();
        // A failed video leaves the revive page up; a successful one closes it and shows the
        // cube's mesh again.
        PhonePlatform.VideoAdsFail = true;
        Tap("Video");
        Assert.NotNull(Find("ReviVepage(Clone)"));
        PhonePlatform.VideoAdsFail = false;
        Tap("Video");
        Assert.Null(Find("ReviVepage(Clone)"));
        Assert.True(Player.GetComponent<MeshRenderer>().enabled);
        // A 5.1 s countdown later the run is going; the next obstacle, within 6 s, ends the run
        // with no second revive page.
        Seconds(5.1f);
        Assert.Equal(StatusOfGame.gameState.RUNNING, Status.stateOfGame);
        Seconds(6);
        Assert.NotNull(Find("GameOverScreen(Clone)"));
        Assert.Null(Find("ReviVepage(Clone)"));
    }

    [Theory]
    [InlineData(false)]
    [InlineData(true)]
    public void CloseOrHeldEscapeEndsTheRun(bool escape)
    {
        Level(1, eEXTERNAL_Build_Type.Premium);
        RunIntoObstacle();
        // Escape is pressed through Host instead of tapped; either way, one frame later the revive
        // page has given way to game over and the run time is saved as BestTime.
        if (escape) Host.Press(KeyCode.Escape);
        else Tap("CloseButton");
        Host.Frame();
        Assert.Null(Find("ReviVepage(Clone)"));
        Assert.NotNull(Find("GameOverScreen(Clone)"));
        Assert.Equal(Status._GameTime, PlayerPrefs.GetFloat("BestTime"));
    }

    [Fact]
    public void GameOverButtonsAct()
    {
        Level(1);
        QuickGameOver();
        // Sixty frames give the game-over sound time to be printed.
        Host.Frames(60);
        Assert.Contains("[sound] game_over", Output);
        // Tapping On brings up the Off button, stores Sounds as 1 and silences the listener; Off
        // reverses both, so a stored 1 means muted.
        Tap("On");
        Assert.NotNull(Find("GameOverScreen(Clone)/Off"));
        Assert.Equal(1f, PlayerPrefs.GetFloat("Sounds"));
        Assert.Equal(0f, AudioListener.volume);
        Tap("Off");
        Assert.Equal(0f, PlayerPrefs.GetFloat("Sounds"));
        Assert.Equal(1f, AudioListener.volume);

        GUIText label = Find("SignInLabel").GetComponent<GUIText>();
        string before = label.text;
        // The object name ends in a space and must be matched with it; two taps change the label
        // text and then restore it.
        Tap("GoogleSignInButton ");
        Assert.NotEqual(before, label.text);
        Tap("GoogleSignInButton ");
        Assert.Equal(before, label.text);

        Tap("HighScoreAndroidButton");
        Assert.Contains("[platform] best score", Output);

        Tap("Setting");
        Assert.NotNull(Find("OptOutPopUp(Clone)"));
        // With the popup open PlayAgain is ignored and the game over screen stays.
        Tap("PlayAgain");
        Assert.NotNull(Find("GameOverScreen(Clone)"));
        Tap("Close");
        Assert.Null(Find("OptOutPopUp(Clone)"));

        // PlayAgain counts one attempt and one play in PlayerPrefs and starts a countdown; the tap
        // at (50, height minus 250) is the TestGameOver button, and Home then loads level 1 with
        // its home page.
        Tap("PlayAgain");
        Assert.Equal(1, PlayerPrefs.GetInt("Attempts"));
        Assert.Equal(1, PlayerPrefs.GetInt("PlayTimes"));
        Assert.NotNull(Find("CountDown(Clone)"));
        Assert.NotNull(Find("AlphaBg(Clone)"));
        Host.Tap(50, Screen.height - 250);
        Host.Frame();
        Tap("Home");
        Assert.Equal(1, Application.loadedLevel);
        Assert.NotNull(Find("MyMainPage(Clone)"));
    }

    [Fact]
    public void PurchasesAnswerUnpaidUnlessATestPays()
    {
        Level(1);
        QuickGameOver();
        Host.Frame();
        PlayerPrefs.SetInt("Attempts", 3);
        // Purchases fail unless PayNextPurchase comes before each one: the first two taps change
        // nothing, then a paid Attempts0 sets Attempts from 3 to 0, and a paid RemoveAdds hides
        // its button and stores removeAdds as 1.
        Tap("Attempts0");
        Tap("RemoveAdds");
        Assert.Equal(3, PlayerPrefs.GetInt("Attempts"));
        Assert.NotNull(Find("RemoveAdds"));
        PhonePlatform.PayNextPurchase();
        Tap("Attempts0");
        Assert.Equal(0, PlayerPrefs.GetInt("Attempts"));
        PhonePlatform.PayNextPurchase();
        Tap("RemoveAdds");
        Assert.Null(Find("RemoveAdds"));
        Assert.Equal(1, PlayerPrefs.GetInt("removeAdds"));
    }

    /// <summary>
    /// Each row lists, separated by spaces, the game-over buttons hidden for that build type; the
    /// GoogleSignInButton name ends in a space, hence the double space after it.
    /// </summary>
    [Theory]
    [InlineData(eEXTERNAL_Build_Type.Free, "HighScoreIOSButton ReturnToMenu")]
    [InlineData(eEXTERNAL_Build_Type.Premium, "HighScoreIOSButton RemoveAdds ReturnToMenu")]
    [InlineData(eEXTERNAL_Build_Type.Custom, "SignInLabel GoogleLogo GoogleSignInButton  HighScoreAndroidButton RemoveAdds ReturnToMenu")]
    [InlineData(eEXTERNAL_Build_Type.CustomWithQuit, "SignInLabel GoogleLogo GoogleSignInButton  HighScoreAndroidButton RemoveAdds")]
    [InlineData(eEXTERNAL_Build_Type.Demo, "")]
    public void EachBuildTypeHidesItsButtons(eEXTERNAL_Build_Type buildType, string hidden)
    {
        Level(1, buildType);
        QuickGameOver();
        Host.Frame();
        foreach (string name in new[] { "SignInLabel", "GoogleLogo", "GoogleSignInButton ", "HighScoreAndroidButton", "HighScoreIOSButton", "RemoveAdds", "ReturnToMenu" })
            Assert.Equal(!(" " + hidden + " ").Contains(" " + name + " "), Find("GameOverScreen(Clone)/" + name) != null);
    }

    [Fact]
    public void ReturnToMenuQuitsAndEscapeReloadsLevel1()
    {
        Level(1, eEXTERNAL_Build_Type.CustomWithQuit);
        QuickGameOver();
        Host.Frame();
        // In this build ReturnToMenu quits the application; Escape afterwards brings back the home
        // page in place of the game over screen.
        Tap("ReturnToMenu");
        Assert.True(Host.HasQuit);
        Host.Press(KeyCode.Escape);
        Assert.NotNull(Find("MyMainPage(Clone)"));
        Assert.Null(Find("GameOverScreen(Clone)"));
    }

    [Fact]
    public void AdsReachThePlatformAtMostOneFullScreenAdAnInterval()
    {
        Level(0);
        // Level 0 never initializes the ad platform; level 1 does so once, even after a reload.
        Assert.DoesNotContain("Initialize", Output);
        Level(1);
        Host.Load(1);
        Host.Frame();
        Assert.Equal(1, Count("[platform] Initialize"));
        QuickGameOver();
        // Each game over shows a top banner; by the second game over one full-screen ad has been
        // shown, and another comes only after 30 s have passed. Leaving for level 0 then shuts the
        // ad SDK down once.
        Assert.Contains("[platform] Show_Banner_Top_Ads", Output);
        Tap("PlayAgain");
        Host.Tap(50, Screen.height - 250);
        Host.Frame();
        Assert.Equal(2, Count("[platform] Show_Banner_Top_Ads"));
        Assert.Equal(1, Count("[platform] Show_FullScreen_Ads"));
        Seconds(30);
        Tap("PlayAgain");
        Host.Tap(50, Screen.height - 250);
        Host.Frame();
        Assert.Equal(2, Count("[platform] Show_FullScreen_Ads"));
        Host.Load(0);
        Host.Frame();
        Assert.Equal(1, Count("[platform] DInitExternalAdsSDK"));
    }

    [Fact]
    public void AdsLoadPausesOnlyARun_AndACountdownGivesTheMotionBack()
    {
        Level(1);
        // Outside a run the pause message opens nothing.
        Find("AdsReceiver").SendMessage("OnAdsLoadPause");
        Assert.Null(Find("PauseScreen(Clone)"));
        StartRun();
        Rigidbody body = Player.GetComponent<Rigidbody>();
        body.velocity = new Vector3(0, 0, 0.5f);
        body.angularVelocity = Vector3.up;
        // During a run it pauses: the body turns kinematic, the cube controller is off and the
        // track does not move for a second.
        Find("AdsReceiver").SendMessage("OnAdsLoadPause");
        Host.Frame();
        Assert.NotNull(Find("PauseScreen(Clone)"));
        Assert.Equal(StatusOfGame.gameState.PAUSE, Status.stateOfGame);
        Assert.True(body.isKinematic);
        Assert.False(Player.GetComponent<CubeController>().enabled);
        Vector3 track = Find("Track1").transform.position;
        Seconds(1);
        Assert.Equal(track, Find("Track1").transform.position);

        // Resuming runs a 5.1 s countdown, after which the body is dynamic again with the velocity
        // and spin it had at the pause.
        Status.OnGameResume();
        Seconds(5.1f);
        Assert.Equal(StatusOfGame.gameState.RUNNING, Status.stateOfGame);
        Assert.False(body.isKinematic);
        Assert.Equal(Vector3.up, body.angularVelocity);
        Assert.Equal(new Vector3(0, 0, 0.5f), body.velocity);
    }

    [Fact]
    public void AreYouSureScreen()
    {
        Level(1);
        GameObject screen = Find("AreYouSureScreen");
        // No and Escape both hide the screen; Yes loads level 0 one frame later, and level 2 has
        // no such screen.
        screen.SendMessage("NoClicked");
        Assert.False(screen.activeSelf);
        screen.SetActive(true);
        Host.Press(KeyCode.Escape);
        Assert.False(screen.activeSelf);
        screen.SetActive(true);
        screen.SendMessage("YesClicked");
        Host.Frame();
        Assert.Equal(0, Application.loadedLevel);
        Level(2);
        Assert.Null(Find("AreYouSureScreen"));
    }

    [Fact]
    public void TournamentShowsOnceAndAnswersTheSdk()
    {
        Level(2);
        Seconds(1.1f);
        // The first menu load only counts; the second shows the tournament, once.
        Assert.Equal(1, FentaNorConstants._FentaNorMenuLoadCount);
        Host.Load(2);
        Seconds(1.1f);
        Assert.Equal(1, Count("Calling FentaNorUnity.Show"));
        Assert.Equal(2, FentaNorConstants._FentaNorMenuLoadCount);
        GameObject sdk = Find("FentaNorHandler");
        // Shown mutes the camera's music source and removes the Play button; Hidden sets the
        // volume back to 1.
        sdk.SendMessage("FentaNorShown");
        Assert.Equal(0, Camera.main.GetComponent<AudioSource>().volume);
        Assert.Null(Find("MyMainPage(Clone)/Play"));
        sdk.SendMessage("FentaNorHidden");
        Assert.Equal(1, Camera.main.GetComponent<AudioSource>().volume);
        // FentaNorPlay followed by the countdown starts a run; a posted score ends it within 0.1
        // s, with the score set to the whole seconds of game time and one PostScore call.
        sdk.SendMessage("FentaNorPlay");
        StartRun();
        Seconds(1.5f);
        sdk.SendMessage("FentaNorPostScore");
        Seconds(0.1f);
        Assert.NotNull(Find("GameOverScreen(Clone)"));
        Assert.Equal((int)Status._GameTime, FentaNorHandler.Instance._fentaNorScore);
        Assert.Equal(1, Count("Calling FentaNorUnity.PostScore"));

        // Play from game over: 2.1 s later the screen has PlayAgain, which Shown hides and Hidden
        // restores; a further Play removes game over and keeps level 2.
        sdk.SendMessage("FentaNorPlay");
        Seconds(2.1f);
        Assert.NotNull(Find("GameOverScreen(Clone)/PlayAgain"));
        sdk.SendMessage("FentaNorShown");
        Assert.Null(Find("GameOverScreen(Clone)/PlayAgain"));
        sdk.SendMessage("FentaNorHidden");
        Assert.NotNull(Find("GameOverScreen(Clone)/PlayAgain"));
        Seconds(2);
        sdk.SendMessage("FentaNorPlay");
        Host.Frame();
        Assert.Null(Find("GameOverScreen(Clone)"));
        Assert.Equal(2, Application.loadedLevel);

        sdk = Find("FentaNorHandler");
        // An SDK error sends the game back to level 0 on the next frame.
        sdk.SendMessage("FentaNorError", "failed");
        Host.Frame();
        Assert.Equal(0, Application.loadedLevel);
    }

    [Theory]
    [InlineData(1, "countdown")]
    [InlineData(2, "run")]
    [InlineData(1, "home")]
    public void TestGameOverButtonEndsTheRun(int level, string when)
    {
        // The TestGameOver tap works during the countdown, during a level 2 run and on the home
        // page; it clears the countdown, and during a run the cube as well.
        Level(level);
        if (when == "countdown") Tap("Play");
        if (when == "run") StartRun();
        Host.Tap(50, Screen.height - 250);
        Host.Frame();
        Assert.NotNull(Find("GameOverScreen(Clone)"));
        Assert.Null(Find("CountDown(Clone)"));
        if (when == "run") Assert.Null(Player);
    }

    [Fact]
    public void SoundSlotsAndMutes()
    {
        Level(1);
        // Loading plays music; each SFX type prints one word, in the order played.
        Assert.Contains("[sound] music", Output);
        SoundManagerFinal sound = SoundManagerFinal.Instance;
        foreach (eSFXType type in new[] { eSFXType.Button_Click, eSFXType.Player_Jump, eSFXType.Three, eSFXType.Two, eSFXType.One, eSFXType.Go })
            sound.PlaySFX(type);
        // The output lines lose their "[sound] " prefix, are trimmed and joined with spaces before
        // their tail is compared.
        Assert.EndsWith("click jump three two one go", string.Join(" ", Output.Replace("[sound] ", "").Split('\n', System.StringSplitOptions.TrimEntries)).Trim());
        // Music mute stops the music and keeps PlayMusic silent until OnMusicActive; SFX mute
        // drops the "go" sound, which plays again once SFX is active.
        sound.OnMusicMute();
        Assert.False(sound.Music.isPlaying);
        sound.PlayMusic();
        Assert.False(sound.Music.isPlaying);
        sound.OnMusicActive();
        sound.PlayMusic();
        Assert.True(sound.Music.isPlaying);
        sound.OnSFXMute();
        sound.PlaySFX(eSFXType.Go);
        Assert.Equal(1, Count("[sound] go"));
        sound.OnSFXActive();
        sound.PlaySFX(eSFXType.Go);
        Assert.Equal(2, Count("[sound] go"));
    }

    [Fact]
    public void SpritesAreFittedOnceAfterEveryStart()
    {
        // The wider screen is set back to 800 in finally, so later tests see the usual width.
        Screen.width = 1600;
        try
        {
            Level(1);
            GUITexture play = Find("Play").GetComponent<GUITexture>();
            // Fitted to the 1600-wide screen, the 400-wide Play button starts at 600, so its
            // centre sits at 800, half the width.
            Assert.Equal(new Rect(600, 200, 400, 80), play.pixelInset);
            // A changed inset survives the next frame, so fitting is not repeated every frame.
            play.pixelInset = new Rect(1, 2, 3, 4);
            Host.Frame();
            Assert.Equal(new Rect(1, 2, 3, 4), play.pixelInset);
        }
        finally { Screen.width = 800; }
    }
}
