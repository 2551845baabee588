/*
 * Checks the supporting parts outside mission play: encrypted storage, the cypher, sound players,
 * end panels, stick readout, test scripts, small placed helpers and utility functions. Each test
 * starts the engine with Harness.Start and drives it with Harness.Run. Results are read from
 * returned text, Engine.Log, Engine.CurrentScene or the components themselves. NoExceptions
 * rejects only logged exceptions, so the Error: lines that some tests expect still pass.
 */
using System.Collections.Generic;
using UnityEngine;
using Xunit;

public class RestTests
{
    /// <summary>
    /// Split gives one more piece than there are matches: "a x b x" split on "x" gives 3 pieces, so
    /// 2 matches.
    /// </summary>
    static int Count(string text, string part) { return text.Split(part).Length - 1; }

    static void NoExceptions() { Assert.DoesNotContain("Exception", string.Join("\n", Engine.Log)); }

    [Fact]
    public void StorageKeepsAValueEncryptedAndGivesItBack()
    {
        Harness.Start();
        string shown = Harness.Run("add test_superint");
        // The script output contains what Encrypt gives for the same input, so equal inputs
        // encrypt the same way.
        Assert.Contains(StCypher.Encrypt("-9234296"), shown);
        Assert.EndsWith("65666", shown); // nothing stored under "rt": the default
        StStorageLocal.put("rt", "42");
        UserInfo.MISSION.SetAndSave(7);
        // Neither value is kept in PlayerPrefs as its plain text.
        Assert.NotEqual("42", PlayerPrefs.GetString("rt"));
        Assert.NotEqual("7", PlayerPrefs.GetString("uampgvz"));
        // keepPrefs: true restarts without clearing, so the values must come back.
        // PlayerInfo2.MISSION reads what UserInfo.MISSION saved.
        Harness.Start(keepPrefs: true);
        Assert.True(StStorageLocal.exist("rt"));
        Assert.EndsWith("42", Harness.Run("add test_superint"));
        Assert.Equal(7, PlayerInfo2.MISSION.Get());
    }

    [Fact]
    public void CypherRoundTripsAndKeepsItsTextUrlSafe()
    {
        string all = "";
        for (int i = 0; i < 50; i++)
        {
            string e = StCypher.Encrypt("value " + i);
            Assert.Equal("value " + i, StCypher.Decrypt(e));
            all += e;
        }
        // Fifty inputs give enough output for both @ and $ to turn up, while no + or / appears.
        Assert.DoesNotContain("+", all);
        Assert.DoesNotContain("/", all);
        Assert.Contains("@", all);
        Assert.Contains("$", all);
    }

    [Fact]
    public void SoundPlayersPlayTheirClipsThroughTheirSources()
    {
        Harness.Start();
        Assert.Contains("Sound: buttonsound2", Harness.Run("click SoundManager.onClickBtnSystem"));
        SoundManager.playIntro();
        SoundManager.playIntro();
        // The second playIntro does not start bgm again.
        Assert.Equal(new[] { "bgm" }, SoundManager.Instance.sourceMusic.Played);

        // STSound through the project's test script: bang at most once a second, other clips on their own clocks.
        Assert.Equal(2, Count(Harness.Run("add test", "wait 2.5"), "Sound: /bang"));
        STSound.Instance.Play_ding(1);
        // The ding comes after the two bangs on the same AudioSource.
        Assert.Equal(new[] { "/bang", "/bang", "/ding" }, STSound.Instance.GetComponent<AudioSource>().Played);

        Harness.Run("add GameSoundEffect");
        GameSoundEffect g = GameSoundEffect.I;
        g.PlayEffect("boom");
        g.PlayEffect("ding", 1);
        g.PlayEffect("win", 1); // held back: one clock for all names
        g.PlayEffect_Inside("far", new Vector3(3, 0, 0));
        // Only near is heard; far at x 3 is dropped.
        g.PlayEffect_Inside("near", new Vector3(1, 1, 0));
        Harness.Run("wait 1.1");
        // After 1.1 seconds the shared clock has run out, so win now plays.
        g.PlayEffect("win", 1);
        Assert.Equal(new[] { "audioclip/boom", "audioclip/ding", "audioclip/near", "audioclip/win" }, g.audio2.Played);

        Harness.Run("add SoundTheme", "add SoundTheme", "load MainMenu");
        // Adding two and loading a scene leaves a single SoundTheme.
        Assert.Single(Object.FindObjectsOfType(typeof(SoundTheme)));
        SoundTheme.SetPlay();
        SoundTheme.SetPlay();
        SoundTheme.SetPause();
        SoundTheme.SetPlay();
        AudioSource theme = SoundTheme.I.GetComponent<AudioSource>();
        // A second SetPlay while playing adds nothing, but SetPlay after SetPause starts theme
        // again.
        Assert.Equal(new[] { "theme", "theme" }, theme.Played);
        SoundTheme.SetStop();
        Assert.False(theme.isPlaying);
        NoExceptions();
    }

    [Fact]
    public void SoundOffSilencesSTSoundAndSoundManagerMutesMusicFromTheSavedSetting()
    {
        Harness.Start();
        Harness.Run("click MainMenu.OnClickSound");
        // After OnClickSound, the test script prints no Sound: lines.
        Assert.DoesNotContain("Sound:", Harness.Run("add test", "wait 2"));
        Assert.False(SoundManager.mutedMusic);
        Harness.Start(keepPrefs: true);
        // mutedMusic follows the saved setting only after a restart.
        Assert.True(SoundManager.mutedMusic);
    }

    [Fact]
    public void EndPanelsShowUnderUIAndPanelButtonsLoadTheirScenes()
    {
        Harness.Start();
        Harness.Run("add EndPanel");
        EndPanel.showWinPanel(50, 0, 3);
        EndPanel.showLosePanel(25, 0, 0);
        Harness.Run("wait 0.1");
        WinPanel win = Object.FindObjectOfType<WinPanel>();
        Assert.Equal("UI", win.transform.parent.name);
        Assert.Equal("UI", Object.FindObjectOfType<LosePanel>().transform.parent.name);
        // EndPanel always asks for two stars.
        Assert.Equal("True False True False False True", string.Join(" ", win.star1a.activeSelf, win.star1b.activeSelf,
            win.star2a.activeSelf, win.star2b.activeSelf, win.star3a.activeSelf, win.star3b.activeSelf));

        // World index 2 opens Campaign 3 and MapStage3, so the index counts from 0.
        Map.STATIC_MAP_WORLD = 2;
        Assert.Contains("board SelectLevelMap | NameMap: Campaign 3", Harness.Run("click WinPanel.onClickMenu", "show"));
        Assert.Equal("MapStage3", Engine.CurrentScene);
        Assert.Contains("board Shop", Harness.Run("add LosePanel", "click LosePanel.onClickShop", "show"));
        Assert.Equal("Shop", Engine.CurrentScene);
        Harness.Run("add PausePanel", "click PausePanel.onClickRestart");
        Assert.Equal("Gameplay", Engine.CurrentScene);
        NoExceptions();
    }

    [Fact]
    public void StickReadoutShowsVectorAndDirectionsWhileHeld()
    {
        Harness.Start();
        Harness.Run("add JoyStick_sample", "hold up 0.3");
        JoyStick_sample s = Object.FindObjectOfType<JoyStick_sample>();
        // While held up, all three readouts show the stick; 0.1 seconds after release, the
        // four-way readout is NORMAL.
        Assert.Equal("Vector: (0.0, 1.0) | 4 WAY : UP | 8 WAY : UP", s.t0.text + " | " + s.t1.text + " | " + s.t2.text);
        Harness.Run("wait 0.1");
        Assert.Equal("4 WAY : NORMAL", s.t1.text);
    }

    [Fact]
    public void TestScriptsOpenTheirBoardsAndLoadTheirScenesByName()
    {
        Harness.Start();
        string s = Harness.Run("add TW_Test", "key Space", "add tadstest", "show");
        Assert.Equal(2, Count(s, "Leaderboard: no platform is signed in here"));
        // "TWWarning |" includes the separator so it cannot match TWWarningYN or TWWarningInput.
        foreach (string board in new[] { "TWFreeGem", "TWWarning |", "TWWarningYN", "TWWarningInput", "TWLoading" })
            Assert.Contains("board " + board, s);
        s = Harness.Run("add t2", "key Escape", "add testtads", "key Escape");
        Assert.Contains("Error: Scene 'NoCodingExample' couldn't be loaded", s);
        Assert.Contains("Error: Scene 'tads' couldn't be loaded", s);
        // Both scene loads fail and log an Error, so the scene stays MainMenu.
        Assert.Equal("MainMenu", Engine.CurrentScene);
    }

    [Fact]
    public void PlacedHelpersDoTheirPart()
    {
        Harness.Start();
        Harness.Run("add Avatar", "add MeController", "click MeController.show", "wait 0.5");
        // The piece named "0" is placed under the Avatar.
        Assert.Equal(Object.FindObjectOfType<Avatar>().transform, GameObject.Find("0").transform.parent);
        MeController me = Object.FindObjectOfType<MeController>();
        Assert.Equal(1f, me.panel.transform.localScale.x, 3);
        // hide logs a SendMessage Error with no receiver, yet it still turns the overlay off and
        // shrinks the panel to 0.
        Assert.Contains("Error: SendMessage OnClose has no receiver!", Harness.Run("click MeController.hide", "wait 0.5"));
        Assert.False(me.overlay.activeSelf);
        Assert.Equal(0f, me.panel.transform.localScale.x, 3);

        Screen.width = 960;
        Harness.Run("add resizeScreen", "add PropLabel", "add OffColliderWater", "wait 0.4");
        // At width 960 the main panel scale is 0.75, which equals 960/1280.
        Assert.Equal(0.75f, Object.FindObjectOfType<resizeScreen>().mainPanel.transform.localScale.x, 3);
        Assert.Equal("True False True", string.Join(" ", PropLabel.I.timeBar.activeSelf, PropLabel.I.kimBar.activeSelf, PropLabel.I.starBar.activeSelf));
        Assert.False(Object.FindObjectOfType<OffColliderWater>().GetComponent<Collider2D>().enabled);

        Assert.Contains("Sound: boom", Harness.Run("add InstanceBoom", "click InstanceBoom.createBoom", "click InstanceBoom.explode1"));
        InstanceBoom ib = Object.FindObjectOfType<InstanceBoom>();
        List<string> pieces = new List<string>();
        foreach (Transform t in ib.boomSetScript.transform) if (t.name.EndsWith("(Clone)")) pieces.Add(t.name);
        pieces.Sort();
        // explode1 creates five named pieces under the BoomSet, and the whole set is gone a second
        // later.
        Assert.Equal("bBottom bCenter bRight bTop bTopMid", string.Join(" ", pieces).Replace("(Clone)", ""));
        Harness.Run("wait 1");
        Assert.True(ib.boomSetScript == null);

        Harness.Run("add EffectManager");
        EffectManager.I.AddEffect("beffectSet", new Vector3(1, 2, 0), 0.5f);
        Assert.Equal(new Vector3(1, 2, 0), GameObject.Find("beffectSet(Clone)").transform.localPosition);
        Harness.Run("wait 0.6");
        // The effect is removed once its 0.5 second life is over.
        Assert.Null(GameObject.Find("beffectSet(Clone)"));
        NoExceptions();
    }

    [Fact]
    public void CodeHelpersTurnCacheFormatConvertAndOpenLinks()
    {
        Harness.Start();
        // Turning (1,0,0) by 90 degrees about z gives (0,1).
        Vector3 v = BulletManager.Xoay2D(new Vector3(1, 0, 0), new Vector3(0, 0, 90));
        Assert.Equal(0f, v.x, 3);
        Assert.Equal(1f, v.y, 3);
        Sprite one = new ResourceLoader("Icon/").getSprite(1);
        // Both loaders return the same sprite object for Icon 1, while ResourceLoaderMulti gives
        // null for Icon/2.
        Assert.Same(one, new ResourceLoaderMulti("Icon").getSprite("Icon/1"));
        Assert.Null(new ResourceLoaderMulti("Icon").getSprite("Icon/2"));
        Assert.Equal("1,234,567", StUtil.convertString(1234567));
        // A text that is not a number turns into 0.
        Assert.Equal(new[] { 3, 0 }, StUtil.convertArrayInt(new[] { "3", "x" }));
        Assert.Equal(new Vector2(640, 360), StUtil.convertWorldtoGUI(0, 0));
        Assert.Contains("Open URL: http://m.game-portal.example/view.php?id=49", Harness.Run("click MainMenu.OnClickRate"));
        // Offsets of 3 and 1 give a FastDistance of 3.
        Assert.Equal(3, Vec2.FastDistance(new Vec2(1, 2), new Vec2(4, 3)));
        // Bang holds for equal cells, since (1,2)+(3,1) is (4,3).
        Assert.True((new Vec2(1, 2) + new Vec2(3, 1)).Bang(new Vec2(4, 3)));
    }
}
