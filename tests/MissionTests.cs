/*
 * Plays missions through Harness commands and checks what the game shows: the nine-row grid, the
 * status line with clock, pause and needles, the hero's cell and bombs, and the boards that open.
 * Each test begins with Choose or Play, then feeds timed commands such as wait, hold and click.
 * Results are read from the shown text through Grid, or straight from static state such as
 * Map.MAP, PlayerManger.ENEMY_LIST and PlayerInfo2. Bomb lets a test put a blast at an exact cell
 * without steering the hero there. Most tests end with NoErrors over Engine.Log.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class MissionTests
{
    /// <summary>A fresh start with stage and mission chosen as the campaign boards do.</summary>
    static void Choose(int stage, int mission)
    {
        // The selection is saved after Harness.Start, so the start cannot drop it.
        Harness.Start();
        // Stage counts from 0 and mission from 1, so Choose(0, 1) shows as "mission 1-1" and
        // Choose(0, 5) is mission 1-5.
        SelectLevelStage.STATIC_SELECTED_STAGE.SetAndSave(stage);
        SelectLevelStage.STATIC_SELECTED_MISSION.SetAndSave(mission);
    }

    static string Play(int stage, int mission, params string[] commands)
    {
        Choose(stage, mission);
        // Loading GamePlay comes first so the given commands run inside the mission. The returned
        // text holds everything the run printed, which may include several show outputs.
        return Harness.Run(new[] { "load GamePlay" }.Concat(commands).ToArray());
    }

    static string[] Grid(string shown)
    {
        // The text can hold several show outputs, so the board used is the one after the last line
        // starting with "mission ".
        string[] lines = shown.Split('\n');
        // If no such line exists, FindLastIndex gives -1, top becomes 0 and the first nine lines
        // are taken.
        int top = System.Array.FindLastIndex(lines, l => l.StartsWith("mission ")) + 1;
        // Grid line k is map row 8 - k: the hero at (0,2) shows in Grid[8], and a bomb at (8,7)
        // shows in Grid[0].
        return lines.Skip(top).Take(9).Select(l => l.Trim()).ToArray();
    }

    /// <summary>
    /// Only lines starting with Exception or Error fail the test; Sound: or Leaderboard: lines are
    /// allowed.
    /// </summary>
    static void NoErrors() { Assert.DoesNotContain(Engine.Log, l => l.StartsWith("Exception") || l.StartsWith("Error")); }

    /// <summary>The hero's bomb at a cell (as TControl.OnClickBoom places it where the hero stands).</summary>
    static BoomSet Bomb(int r, int c)
    {
        // The hero's INFO goes with the bomb, so the hero's bomb limit and reach apply. The
        // BoomSet is then read back from Map.MAP at that cell.
        BoomManager.I.AddABoom(TControl.MY_PLAYER, new Vec2(r, c), TControl.MY_PLAYER.INFO);
        return Map.MAP[r][c].GetComponent<BoomSet>();
    }

    [Fact]
    public void MissionLoadsTheHeroWalksBombsBreaksCratesAndANeedleFreesIt()
    {
        Choose(0, 1);
        // Item 0 is given before loading, so the mission starts with one needle in the bag.
        Inventory.TryToAddItem(0);
        string shown = Harness.Run("load GamePlay", "show");
        Assert.Contains("mission 1-1, clock 03:00, paused, needles x1 (bag)", shown);
        // In the grid, @ is the hero, M a monster and + a crate.
        Assert.Equal(new[] { "...+M....+...", ".#.#+#.#+#.#.", "....M........", "+#+#.#.#.#+#+", ".............",
            ".#.#+#.#+#.#.", ".............", ".#+#.#.#.#+#.", "@..+.....+..." }, Grid(shown));

        // One second of holding right moves the hero two cells. The second click adds nothing
        // because the single allowed bomb is already down (bombs 1/1).
        shown = Harness.Run("wait 1", "hold right 1", "click TControl.OnClickBoom", "click TControl.OnClickBoom", "show");
        Assert.Equal("..@+.....+...", Grid(shown)[8]);
        Assert.Contains("hero at (0,2), bombs 1/1", shown);

        shown = Harness.Run("wait 2.6", "show");
        Assert.Contains("clock 02:5", shown);
        Assert.Equal("..t......+...", Grid(shown)[8]);
        Assert.NotEqual("....M........", Grid(shown)[2]);
        // Grid[7][2] is map cell (1,2), the crate just above the bomb at (0,2), which the blast
        // breaks.
        Assert.NotEqual('+', Grid(shown)[7][2]);

        // Using the bag needle frees the trapped hero, who can then walk two cells back to (0,0).
        shown = Harness.Run("click TControl.OnClickNiddle", "hold left 1", "show");
        Assert.Contains("needles x0 (bag)", shown);
        Assert.Contains("hero at (0,0)", shown);
        NoErrors();
    }

    [Fact]
    public void TheLastMonsterTrappedGivesTheWinBoardSavesStarsAndNextLoadsMissionTwo()
    {
        // The holds and waits are timed to this map and the hero's speed so that both monsters get
        // bombed; changing either breaks the route.
        string shown = Play(0, 1, "wait 1", "hold up 2", "hold right 1.64", "hold up 0.3", "wait 0.7", "click TControl.OnClickBoom",
            "hold down 0.5", "hold left 0.5", "wait 3.5", "hold right 1.12", "hold up 1.17", "wait 0.5", "click TControl.OnClickBoom",
            "hold down 0.45", "hold right 0.6", "wait 2.5", "show");
        Assert.DoesNotContain("M", string.Join("", Grid(shown)));
        Assert.DoesNotContain("board TWWin", shown);
        // The win board appears only after 3 more seconds, not as soon as the last M is gone.
        shown = Harness.Run("wait 3", "show");
        Assert.Contains("ended", shown);
        Assert.Contains("TWWin: 3 of 3 stars", shown);
        int coins = PlayerInfo2.COIN.Get();
        Assert.InRange(coins, 135, 165);
        // The board must show the exact coin count saved and GamePlay.TIME.
        Assert.Contains("board TWWin | TEXT_TIME: " + GamePlay.TIME + "(s) | TEXT_COIN: " + coins, shown);
        Assert.Equal(3, PlayerInfo2.STARS.Get(0));
        // MISSION moves from 0 to 1 only on a win; OnClickNext then loads mission 1-2.
        Assert.Equal(1, PlayerInfo2.MISSION.Get());

        Assert.Contains("mission 1-2, clock 03:00", Harness.Run("click TWWin.OnClickNext", "wait 0.1", "show"));
        NoErrors();
    }

    [Fact]
    public void TheHeroTrappedByItsOwnBombDiesAndTheLoseBoardPaysHalfThenReplay()
    {
        // Without moving, the hero stays on its own bomb. It is not yet lost 6.5 seconds in, but
        // is lost 2.5 seconds later.
        string shown = Play(0, 1, "wait 1", "click TControl.OnClickBoom", "wait 6.5", "show");
        Assert.DoesNotContain("LOST", shown);
        shown = Harness.Run("wait 2.5", "show");
        Assert.Contains("LOST", shown);
        Assert.Contains("TWLose: 3 of 3 stars", shown);
        // Coins fall in 67 to 82, about half the 135 to 165 paid for a win. Only 1 star is saved
        // even though the board reads 3 of 3.
        Assert.InRange(PlayerInfo2.COIN.Get(), 67, 82);
        Assert.Equal(1, PlayerInfo2.STARS.Get(0));
        Assert.Equal(0, PlayerInfo2.MISSION.Get());
        // The lose board is driven through TWWin handlers.
        Assert.Contains("Leaderboard: no platform is signed in here", Harness.Run("click TWWin.OnClickRank"));
        shown = Harness.Run("click TWWin.OnClickFreeCoin", "click TWWin.OnClickShop", "show");
        Assert.Contains("board TWFreeGem", shown);
        Assert.Contains("board Shop", shown);
        Assert.Contains("mission 1-1, clock 03:00", Harness.Run("click TWWin.OnClickReplay", "wait 0.1", "show"));
        NoErrors();
    }

    [Fact]
    public void PausePanelSlidesInAndStopsTheClockAndTheSettingsBoardPausesAndGoesToTheMenu()
    {
        string shown = Play(0, 1, "wait 1", "click GamePlay.OnClickPause", "wait 0.3", "show", "wait 3", "show");
        // The two shows come 0.3 and 3.3 seconds after pausing, and both read 03:00 with the panel
        // at x 0, so the clock stood still.
        Assert.Equal(2, System.Text.RegularExpressions.Regex.Matches(shown, "clock 03:00, paused, needles x0 \\(bag\\), pause panel at x 0").Count);
        shown = Harness.Run("click PausePanel.onClickResume", "wait 1.3", "show");
        // After resuming, the panel sits at x -1000 and the clock has lost one second.
        Assert.Contains("clock 02:59, needles x0 (bag), pause panel at x -1000", shown);

        shown = Harness.Run("click GameUI.OnClickSetting", "wait 2", "show");
        Assert.Contains("clock 02:59, paused", shown);
        Assert.Contains("board TWSettingInGame", shown);
        // Closing settings with OnCLickXXX lifts the pause.
        Assert.DoesNotContain("paused", Harness.Run("click TWSettingInGame.OnCLickXXX", "show"));
        Assert.Contains("scene MainMenu", Harness.Run("click GameUI.OnClickSetting", "click TWSettingInGame.OnClickMainMenu", "wait 0.1", "show"));
        Assert.False(GamePlay.IS_PAUSE);
        NoErrors();
    }

    [Fact]
    public void AMonsterTurnsBackAtABombAndWaitsBetweenTwoTillTheyBurst()
    {
        Play(0, 1, "wait 1.3");
        // ENEMY_LIST[1] is the monster walking the top row, Grid[0], which is map row 8.
        Monster m = (Monster)PlayerManger.ENEMY_LIST[1];
        // Raising the limit to 2 lets the test place two hero bombs at once.
        TControl.MY_PLAYER.INFO.NUM_BOOM_MAX = 2;
        Bomb(8, 7);
        Assert.Equal("...+..Mo.+...", Grid(Harness.Run("wait 0.8", "show"))[0]);
        // The bomb at column 7 turns the monster back, so it heads left toward (8,4).
        Assert.Equal(TDirection.LEFT, m.DIRECTION);
        Assert.Equal("(8,4)", m.TARGET.Print());

        Bomb(8, 5);
        // A second bomb at column 5 shuts the monster in at column 6. Once both bombs burst, the
        // row is empty and one enemy is left.
        Assert.Equal("...+.oMo.+...", Grid(Harness.Run("wait 1", "show"))[0]);
        Assert.Equal("...+.....+...", Grid(Harness.Run("wait 2.5", "show"))[0]);
        Assert.Single(PlayerManger.ENEMY_LIST);
        NoErrors();
    }

    [Fact]
    public void TheBlastStopsAtWallsBreaksTheFirstCrateAndSetsOffAnotherBombThatItsParentDoesNotStop()
    {
        Play(0, 1, "wait 1");
        BoomSet a = Bomb(2, 2), b = Bomb(2, 5);
        // With reach 4, the four arm lengths of a at (2,2) are 3, 1, 2 and 3, so walls and crates
        // cut arms short.
        Assert.Equal(new Vector4(3, 1, 2, 3), Map.CalcLengthOfBomb(2, 2, 4, a));
        Assert.True(Map.MAP[5][2] == null || Map.MAP[5][2].iItem != GameItemType.NONE);
        Assert.True(Map.MAP[1][2] == null || Map.MAP[1][2].iItem != GameItemType.NONE);
        // The cells (5,2) and (1,2) at the arm ends are either gone or hold an item, while (5,0),
        // outside the cross, is untouched.
        Assert.NotNull(Map.MAP[5][0]);
        Harness.Run("wait 0.1");
        // After 0.1 seconds, b, which lies inside a's row arm, has a as its parent.
        Assert.Same(a, b.MY_PARENT);
        // Even as a's child, b keeps its own arm lengths of 0, 0, 4 and 4.
        Assert.Equal(new Vector4(0, 0, 4, 4), Map.CalcLengthOfBomb(2, 5, 4, b));
        // A second later, map row 2 shows only the bomb at column 2.
        Assert.Equal("..o..........", Grid(Harness.Run("wait 1", "show"))[6]);
        NoErrors();
    }

    [Fact]
    public void DangerScoresMarkTheBlastCrossAndTheEscapeCheckNeedsAWayOut()
    {
        Play(0, 1, "wait 1");
        Bomb(2, 2);
        // CalcMAP2 has to be called again after the bomb is placed for MAP2 to reflect it.
        Map.CalcMAP2();
        Assert.True(Map.MAP2[2][3].IS_DANGEROUS);
        Assert.False(Map.MAP2[2][4].IS_DANGEROUS);
        Assert.True(Map.MAP2[1][1].IS_LOCK);
        // The bomb cell scores -2038 and its neighbour (2,3) scores -304. (2,5), outside the
        // blast, scores 0, while (0,1) and (0,2) score 60 and 18 and are marked as places to bomb.
        Assert.Equal(-2038, Map.MAP2[2][2].SCORE);
        Assert.Equal(-304, Map.MAP2[2][3].SCORE);
        Assert.Equal(0, Map.MAP2[2][5].SCORE);
        Assert.Equal(60, Map.MAP2[0][1].SCORE);
        Assert.True(Map.MAP2[0][1].SHOULD_DATBOM);
        Assert.Equal(18, Map.MAP2[0][2].SCORE);
        Assert.True(Map.MAP2[0][2].SHOULD_DATBOM);

        Assert.True(Map.RecheckShouldDatBom(null, null, 0, 0, 2));
        Bomb(0, 1);
        Bomb(2, 0);
        // Bombs at (0,1) and (2,0) close the way out from (0,0) for the check with last argument
        // 2, but the check with 1 still passes.
        Assert.False(Map.RecheckShouldDatBom(null, null, 0, 0, 2));
        Assert.True(Map.RecheckShouldDatBom(null, null, 0, 0, 1));
    }

    [Fact]
    public void ItemsChangeSpeedBombsReachNeedlesTimeAndCoins()
    {
        Play(0, 1, "wait 1");
        MyPlayer hero = TControl.MY_PLAYER;
        foreach (GameItemType item in new[] { GameItemType.BOOST_RED, GameItemType.BUBBLE, GameItemType.MANA, GameItemType.NEEDLE, GameItemType.CLOCK, GameItemType.GOLD_BAG, GameItemType.GOLD })
            hero.GetItem(item);
        Monster monster = (Monster)PlayerManger.ENEMY_LIST[0];
        // The monster gets its own PlayerInfo, so its CLOCK pickup cannot touch the hero's counts.
        monster.INFO = new PlayerInfo();
        monster.GetItem(GameItemType.CLOCK);
        // Both the hero and the monster took a CLOCK, yet the clock reads only 03:10.
        Assert.Contains("mission 1-1, clock 03:10, needles x1", Harness.Run("show"));
        Assert.Contains("bombs 0/2, reach 2, speed 105", Harness.Run("show"));
        // The 25 coins come only from the hero's GOLD_BAG and GOLD.
        Assert.Equal(25, PlayerInfo2.COIN.Get());
    }

    [Fact]
    public void APushableBlockFromTheObjectLayerMovesACellWhenPressed()
    {
        string shown = Play(0, 7, "show", "wait 1", "hold right 1", "show");
        // The first show is cut before the echoed "> wait" so that Grid reads the board before the
        // move. The pushable block B moves from column 2 to 3 as the hero steps to column 2.
        Assert.Equal("@.B.#+.+#...+", Grid(shown.Substring(0, shown.IndexOf("> wait")))[8]);
        Assert.Equal("..@B#+.+#...+", Grid(shown)[8]);
    }

    [Fact]
    public void ARivalHeroStaysABossBombsByTheScoresAndTheNeedleCounterShowsTheHerosNeedles()
    {
        string shown = Play(0, 5, "wait 0.1", "show");
        Assert.Equal("..+#+.#.+#+.R", Grid(shown)[0]);
        Boss rival = (Boss)PlayerManger.ENEMY_LIST.Single();
        // The rival stays a Boss with no MyPlayer component, so MyPlayer.I is still the hero.
        Assert.Null(rival.GetComponent<MyPlayer>());
        Assert.Same(TControl.MY_PLAYER, MyPlayer.I);

        GameObject needle = (GameObject)Object.Instantiate(Resources.Load("GamePlay/Items/6"));
        needle.transform.parent = ItemManager.I.transform;
        needle.transform.localPosition = Map.POS_CENTER[0][1];
        // The needle is entered into Map.MAP by hand so the hero can pick it up at (0,1).
        Map.MAP[0][1] = needle.GetComponent<MapItem>();
        Assert.Contains("needles x1", Harness.Run("wait 1", "hold right 0.4", "show"));
        Assert.Contains("needles x0 (bag)", Harness.Run("click TControl.OnClickBoom", "wait 2.6", "click TControl.OnClickNiddle", "show"));
        // After the needle frees it from its own bomb, the hero is MOVING again.
        Assert.Equal(EntityStage.MOVING, TControl.MY_PLAYER.STAGE);

        // A bomb appears in the top three rows, where only the rival is near.
        Assert.Contains("o", string.Join("", Grid(Harness.Run("wait 0.5", "show")).Take(3)));
        NoErrors();
    }

    [Fact]
    public void TheClockAtZeroLosesWithHalfTheCoinsAndMenuGoesToTheMainMenu()
    {
        // 183.5 seconds covers the three minute clock with time to spare.
        string shown = Play(0, 1, "wait 183.5", "show");
        Assert.Contains("clock 00:00, ended", shown);
        Assert.Contains("TWLose: 1 of 3 stars", shown);
        // A timeout pays 33 to 41 coins, and its board reads 1 of 3 stars.
        Assert.InRange(PlayerInfo2.COIN.Get(), 33, 41);
        Assert.Contains("scene MainMenu", Harness.Run("click TWWin.OnClickMENU", "wait 0.1", "show"));
    }
}
