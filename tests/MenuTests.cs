/*
 * Plays the menus as a player would. Each test starts a fresh world with Harness.Start, sets saved
 * progress, coins or owned items directly, then sends typed commands through Harness.Run and
 * checks the printed text and the saved values. A "click Board.Method" command calls a board's
 * handler, and a ":n" suffix picks a row counted from 0, as the row names in the assertions show.
 * "wait" lets game time pass, and "show" prints the boards on screen with the scene and the coins.
 * An expected line that ends in "\n" pins the end of a row, so it also proves that a marker such
 * as [Lock] is absent.
 */
using UnityEngine;
using Xunit;

public class MenuTests
{
    /// <summary>Presses and lets go of the pointer at a spot of the 1280 x 720 canvas (its centre is 0, 0).</summary>
    static void Tap(float x, float y)
    {
        // Canvas spots become pixels by adding half the screen, so Tap(10, 140) holds the pointer
        // at (650, 500). GetMouseButtonDown stays true only until Input.EndFrame clears it, so the
        // wait lets frames see the press before the release.
        Input.SetPointer(true, new Vector2(x + 640, y + 360));
        Harness.Run("wait 0.03");
        Input.SetPointer(false, new Vector2(x + 640, y + 360));
    }

    [Fact]
    public void CampaignOpensStagesAndMissionsAndPlaysAnOpenMission()
    {
        Harness.Start();
        // Progress 11, with nine missions a stage as the next test checks, leaves 2-1 to 2-3 open.
        // Star slot 9 is the tenth mission, which shows as 2-1 with 3/3 stars.
        PlayerInfo2.MISSION.SetAndSave(11);
        PlayerInfo2.STARS.SetAndSave(9, 3);
        // The selection is set to 5 first, so the check below proves that opening a stage resets
        // it to 1.
        SelectLevelStage.STATIC_SELECTED_MISSION.SetAndSave(5);
        // Stage rows count from 0, so row 2 is Temple. It is still locked at this progress, so a
        // warning board appears instead of its missions.
        string shown = Harness.Run("click MainUI.OnClickTraning", "click SelectLevelStageItem:2.OnClick", "show");
        Assert.Contains("NAME: Laboratory | NumstarsLockText: x 21 [IMAGE]\n", shown);
        Assert.Contains("NAME: Temple | NumstarsLockText: x 43 [IMAGE] [Lock]", shown);
        Assert.Contains("board TWWarning | TEXT_MESSAGE: You must unlock the privous chapter first!", shown);

        shown = Harness.Run("click TWWarning.ClickX", "click SelectLevelStageItem:1.OnClick", "show");
        Assert.Contains("board SelectLevelMap | NameMap: Campaign 2", shown);
        Assert.Contains("NAME: 2-1 [IMAGE] [REWARD] | AnimSelected: Selected | Stars 3/3 [StarsAttive]\n", shown);
        Assert.Contains("NAME: 2-3 [IMAGE] [REWARD] | Stars 1/3\n", shown);
        // 2-4 is the first mission past progress 11 and must carry [Lock], while the newline-ended
        // lines prove that 2-1 and 2-3 carry none.
        Assert.Contains("NAME: 2-4 [IMAGE] [REWARD] | Stars 1/3 [Lock]", shown);
        Assert.Equal(1, SelectLevelStage.STATIC_SELECTED_MISSION.Get());

        // Next twice and Previous once move the selection 1 → 2 → 3 → 2, so only 2-2 is marked
        // Selected.
        shown = Harness.Run("click SelectLevelMap.OnCLickNext", "click SelectLevelMap.OnCLickNext", "click SelectLevelMap.OnCLickPre", "show");
        Assert.Contains("NAME: 2-1 [IMAGE] [REWARD] | AnimSelected: UnSelected", shown);
        Assert.Contains("NAME: 2-2 [IMAGE] [REWARD] | AnimSelected: Selected", shown);
        Assert.Equal(2, SelectLevelStage.STATIC_SELECTED_MISSION.Get());

        // Row 3 is 2-4, which is locked, so Play only warns and the scene stays MainMenu.
        shown = Harness.Run("click SelectLevelMapItem:3.OnClick", "click SelectLevelMap.OnPLAY", "show");
        Assert.Contains("You must unlock the privous mission first!", shown);
        Assert.Equal("MainMenu", Engine.CurrentScene);

        // Row 2 picks 2-3, the newest open mission. Play first shows the loading board, and the
        // scene turns to GamePlay only after a short wait.
        Harness.Run("click TWWarning.ClickX", "click SelectLevelMapItem:2.OnClick");
        SelectLevelMap.I.OnPLAY();
        Assert.Contains("board TWLoading", Harness.Run("show"));
        Harness.Run("wait 0.03");
        Assert.Equal("GamePlay", Engine.CurrentScene);
        // Stage row 1 and mission row 2 are saved as stage 1 and mission 3, so the mission is
        // counted from 1.
        Assert.Equal(1, SelectLevelStage.STATIC_SELECTED_STAGE.Get());
        Assert.Equal(3, SelectLevelStage.STATIC_SELECTED_MISSION.Get());
    }

    [Fact]
    public void StagesOpenEveryNineMissionsAndAMissionIsOpenUpToTheProgress()
    {
        Harness.Start();
        // At progress 8 the second stage still shows [Lock], and at 9 it opens.
        PlayerInfo2.MISSION.SetAndSave(8);
        Assert.Contains("NAME: Laboratory | NumstarsLockText: x 21 [IMAGE] [Lock]", Harness.Run("click MainUI.OnClickTraning", "show"));
        PlayerInfo2.MISSION.SetAndSave(9);
        string shown = Harness.Run("click SelectLevelStage.ClickX", "click MainUI.OnClickTraning", "click SelectLevelStageItem:0.OnClick", "click SelectLevelStageItem:1.OnClick", "show");
        // Progress 9 opens exactly up to 2-1. 1-9 and 2-1 are playable, 2-2 is locked and no
        // warning board appears.
        Assert.Contains("NAME: 1-9 [IMAGE] [REWARD] | Stars 1/3 [StarsAttive]\n", shown);
        Assert.Contains("NAME: 2-1 [IMAGE] [REWARD] | AnimSelected: Selected | Stars 1/3\n", shown);
        Assert.Contains("NAME: 2-2 [IMAGE] [REWARD] | Stars 1/3 [Lock]", shown);
        Assert.DoesNotContain("TWWarning", shown);
    }

    [Fact]
    public void ShopBuysEquipsAndSellsAndTheHeroPanelBuysThenEquips()
    {
        Harness.Start();
        PlayerInfo2.AddCoin(5000);
        // The boom tab lists booms only. Water comes equipped, InkB is not owned, and no hero name
        // such as Bazzy shows.
        string shown = Harness.Run("click MainMenu.OnClickShop", "wait 0.6", "click Shop.OnClickBtnBoom", "wait 0.6", "show");
        Assert.Contains("ShopItem | NAME: Water [IMAGE_QUIPED]\n  ShopItem | NAME: InkB\n", shown);
        Assert.DoesNotContain("Bazzy", shown);

        // Two row clicks, each confirmed, buy and equip InkB. Coins fall from 5000 to 3000 and the
        // equipped boom id becomes 1.
        shown = Harness.Run("click ShopItem:1.OnClick", "click TWWarningYN.ClickYES", "click TWWarning.ClickX",
            "click ShopItem:1.OnClick", "click TWWarningYN.ClickYES", "show");
        Assert.Contains("scene MainMenu, coins 3000", shown);
        Assert.Contains("NAME: InkB | AnimSelected: Selected [IMAGE_QUIPED]", shown);
        Assert.Contains("NAME: Water | AnimSelected: UnSelected\n", shown);
        Assert.Equal(1, Inventory.SELECTED_BOOM_ID.Get());

        // Niddle is bought in the other tab and shows x1, coins end at 2500, and
        // click_yes_equip_me is expected to answer with the sale message.
        shown = Harness.Run("click Shop.OnClickBtnOther", "wait 0.6", "click ShopItem:0.OnClick", "click TWWarningYN.ClickYES", "click TWWarning.ClickX",
            "click ShopItem:0.click_yes_equip_me", "show");
        Assert.Contains("NAME: Niddle | TEXT_NUMBER: x1", shown);
        Assert.Contains("TEXT_KIM: 1", shown);
        Assert.Contains("coins 2500", shown);
        Assert.Contains("Sell successfully!", shown);

        // The first Yes on the hero board spends 1000 (2500 to 1500) and turns its button into
        // Equip. The second Yes equips Dazo as hero id 1 and closes the board.
        shown = Harness.Run("click TWWarning.ClickX", "click Shop.OnClickBtnHero", "click ShopItem:1.OnClick", "click TWHeroInfo.OnClickYes", "show");
        Assert.Contains("board TWHeroInfo | TEXT_BUTTON_YES: Equip | Speed 3/7", shown);
        Assert.Contains("coins 1500", shown);
        shown = Harness.Run("click TWWarning.ClickX", "click TWHeroInfo.OnClickYes", "show");
        Assert.Contains("NAME: Dazo | AnimSelected: Selected [IMAGE_QUIPED]", shown);
        Assert.DoesNotContain("board TWHeroInfo", shown);
        Assert.Equal(1, Inventory.SELECTED_HERO_ID.Get());
    }

    [Fact]
    public void ShortCoinsAreRefusedAndNothingIsOwned()
    {
        Harness.Start();
        // With 999 coins, rows 0 and 2 of the other tab must both be refused. The Inventory reads
        // afterwards check that nothing was added.
        PlayerInfo2.AddCoin(999);
        Harness.Run("click MainMenu.OnClickShop", "wait 0.6", "click Shop.OnClickBtnOther", "wait 0.6");
        foreach (int row in new[] { 0, 2 })
            Assert.Contains("Not enough coin!", Harness.Run("click ShopItem:" + row + ".OnClick", "click TWWarningYN.ClickYES", "show", "click TWWarning.ClickX"));
        Assert.Equal(0, Inventory.GetNumberItem(0));
        Assert.Equal(-1, Inventory.IsHaveEffect(0));
        string shown = Harness.Run("click Shop.OnClickBtnHero", "click ShopItem:2.OnClick", "click TWHeroInfo.OnClickYes", "show");
        Assert.Contains("Not enough coin!", shown);
        Assert.Contains("TEXT_PRICE: 2000 | TEXT_BUTTON_YES: Buy", shown);
        // A refused hero buy leaves exactly 999 coins, and the board still offers Buy at 2000.
        Assert.Equal(999, PlayerInfo2.COIN.Get());
        Harness.Run("click TWWarning.ClickX", "click TWHeroInfo.ClickX");
        // Rows 3 and 4 show their price and their stats out of 7 without buying anything.
        Assert.Contains("TEXT_PRICE: 1000 | TEXT_BUTTON_YES: Buy | Speed 3/7 | Boomb 1/7 | Strength 2/7", Harness.Run("click ShopItem:3.OnClick", "show", "click TWHeroInfo.ClickX"));
        Assert.Contains("TEXT_PRICE: 3000 | TEXT_BUTTON_YES: Buy | Speed 3/7 | Boomb 2/7 | Strength 1/7", Harness.Run("click ShopItem:4.OnClick", "show"));
    }

    [Fact]
    public void InventoryShowsTheClickedHeroAndEquipsItFreeForTheShopAndTheNextMission()
    {
        Harness.Start();
        // Hero 2 and boom 1 are owned beforehand so that the inventory lists them. Dazo is not
        // owned and must stay out of the list.
        Inventory.CHARACTERS.AddItem(2);
        Inventory.BOOMS.AddItem(1);
        PlayerInfo2.AddCoin(2000);
        string shown = Harness.Run("click MainMenu.OnClickShop", "wait 0.3", "click Shop.OnClickInventory", "wait 0.3",
            "click InventoryItem:1.OnClick", "click TWWarningYN.ClickYES", "show");
        Assert.Contains("board TWInventory | Gold: 3000 | Speed 4/7 | Boomb 1/7 | Strength 2/7", shown);
        Assert.Contains("InventoryItem | NAME: Bazzy | AnimSelected: UnSelected\n  InventoryItem | NAME: Mercy | AnimSelected: Selected [IMAGE_QUIPED]", shown);
        Assert.DoesNotContain("InventoryItem | NAME: Dazo", shown);
        shown = Harness.Run("click TWInventory.OnClickBtnBoom", "wait 0.3", "click InventoryItem:1.OnClick", "click TWWarningYN.ClickYES", "show");
        Assert.Contains("InventoryItem | NAME: Water | AnimSelected: UnSelected\n  InventoryItem | NAME: InkB | AnimSelected: Selected [IMAGE_QUIPED]", shown);
        // Equipping from the inventory costs nothing, so the coins stay at 2000.
        Assert.Equal(2000, PlayerInfo2.COIN.Get());
        // The choice is saved: the shop shows Mercy equipped, and the mission started from stage
        // row 0 shows the hero's speed.
        Assert.Contains("ShopItem | NAME: Mercy [IMAGE_QUIPED]", Harness.Run("click TWInventory.ClickX", "click Shop.ClickX", "click MainMenu.OnClickShop", "wait 0.6", "show"));
        Assert.Contains("speed 130", Harness.Run("click Shop.ClickX", "click MainUI.OnClickTraning", "click SelectLevelStageItem:0.OnClick", "click SelectLevelMap.OnPLAY", "wait 1", "show"));
    }

    [Fact]
    public void EachFreeCoinRewardPaysItsLabelOnceAndOpensItsPage()
    {
        Harness.Start();
        // Starting from no coins, two rewards open their pages and pay 900 coins together. A
        // second Click3 is then refused with no page and no coins.
        string shown = Harness.Run("add TWNoMoney", "click TWNoMoney.OnClickFreeGem", "click TWFreeGem.Click3", "click TWFreeGem.Click4", "show");
        Assert.Contains("Open URL: http://m.game-portal.example/\n", shown);
        Assert.Contains("Open URL: http://m.game-portal.example/view.php?id=16", shown);
        Assert.Contains("coins 900", shown);
        shown = Harness.Run("click TWFreeGem.Click3", "show");
        Assert.Contains("you had used this one", shown);
        Assert.DoesNotContain("Open URL", shown);
        Assert.Equal(900, PlayerInfo2.COIN.Get());
    }

    [Fact]
    public void NoMoneyOpensFreeCoinsAndReachesTheAdsAndTheStoreWhichPayNothing()
    {
        Harness.Start();
        Assert.Contains("board TWFreeGem", Harness.Run("add TWNoMoney", "click TWNoMoney.OnClickFreeGem", "show"));
        Assert.Contains("Ads: no video to show", Harness.Run("click TWNoMoney.OnClickWatchVideo"));
        Assert.Contains("Store: purchase of gem not paid", Harness.Run("click TWNoMoney.OnClickBuyo"));
        Assert.Equal(0, PlayerInfo2.GEM.Get());
    }

    [Fact]
    public void PayBoardPaysCoinsOrGemsAndRunsItsCallbackOrOffersFreeGems()
    {
        Harness.Start();
        // With no coins the confirm sends the player to free gems, and the callback does not run.
        string shown = Harness.Run("add WBuy", "click WBuy.OnclickOK", "click TWWarningYN.ClickYES", "show");
        Assert.Contains("board TWFreeGem", shown);
        Assert.DoesNotContain("callback ran", shown);
        PlayerInfo2.AddCoin(150);
        // With 150 coins OK pays at once with no confirm board and leaves 50, so the price is 100.
        // The board then closes.
        shown = Harness.Run("click TWFreeGem.ClickX", "click WBuy.OnclickOK", "show");
        Assert.Contains("WBuy: paid, callback ran", shown);
        Assert.Contains("coins 50", shown);
        Assert.DoesNotContain("board WBuy", shown);

        Harness.Run("add WBuy");
        // Switched to gems, the same price takes all 100 gems and leaves the 50 coins untouched.
        Object.FindObjectOfType<WBuy>().CURRENTCY_TYPE = CURRENTCY_Type.GEM;
        PlayerInfo2.GEM.SetAndSave(100);
        Assert.Contains("callback ran", Harness.Run("click WBuy.OnclickOK"));
        Assert.Equal(0, PlayerInfo2.GEM.Get());
        Assert.Equal(50, PlayerInfo2.COIN.Get());
    }

    [Fact]
    public void RateForCoinsGivesHalfOfWhatIsLeftAndOpensTheRatePage()
    {
        Harness.Start();
        // Starting from no coins, two confirmed rounds open the rate page and are expected to pay
        // 60 coins in total.
        string shown = Harness.Run("click RateForMoneyButton.Click", "click TWWarningYN.ClickYES", "click RateForMoneyButton.Click", "click TWWarningYN.ClickYES", "show");
        Assert.Contains("Open URL: http://m.game-portal.example/view.php?id=49", shown);
        Assert.Contains("coins 60", shown);
    }

    [Fact]
    public void LeaderboardButtonReachesThePlatformLeaderboard()
    {
        Harness.Start();
        Assert.Contains("Leaderboard: no platform is signed in here", Harness.Run("click MainMenu.OnClickLeaderBoard"));
    }

    [Fact]
    public void OldLevelBoardsShowAPagePickTheNearestButtonAndRefuseLockedMissions()
    {
        Harness.Start();
        // At progress 21, page 1 shows 21 open, 22 as the next mission with an arrow and 23
        // locked.
        UserInfo.MISSION.SetAndSave(21);
        string shown = Harness.Run("add TWSelectLevel", "click TWSelectLevel.updatethepage 1", "show");
        Assert.Contains("TEXT: 21\n  TWSelectLevelButton | TEXT: 22 [g_arrow_active]\n  TWSelectLevelButton | TEXT: 23 [g_lock]", shown);
        Tap(10, 140); // nearest: mission 22, locked
        // The locked mission is refused with a warning, which is closed before the next try.
        Assert.Contains("You cannot play the locked mission!", Harness.Run("click TWSelectLevel.OnClickNEWUI", "show"));
        Tap(-190, 160); // nearest: mission 21, the newest open one
        Harness.Run("click TWWarning.ClickX", "click TWSelectLevel.OnClickNEWUI");
        Assert.Equal("GamePlay", Engine.CurrentScene);
        // Two wins from mission 21 raise the saved progress only once, to 22.
        TWSelectLevel.OnWin();
        TWSelectLevel.OnWin();
        Assert.Equal(22, UserInfo.MISSION.Get());

        Harness.Run("load MainMenu");
        UserInfo.MISSION.SetAndSave(12);
        // At progress 12, page 2 of the map board shows its buttons as open, next and not open.
        // Tap(200, 150) is pixel (840, 510) and lands on a locked mission.
        shown = Harness.Run("add TWSelectMap", "click TWSelectMap.updatethepage 2", "show");
        Assert.Contains("TWSelectMapButton\n  TWSelectMapButton [g_arrow]\n  TWSelectMapButton [g_not]", shown);
        Tap(200, 150);
        Assert.Contains("You cannot play the locked mission!", Harness.Run("click TWSelectMap.OnClickNEWUI", "show"));
    }

    [Fact]
    public void HeroManagerButtonsToggleAndHeroUpgradeOkCloses()
    {
        Harness.Start();
        // The first OnClickMe on row 1 marks it selected and a second click clears the mark. The
        // upgrade board's OK then closes that board.
        Assert.Contains("TWHeroManagerButton [IMAGE_ICON] [IMAGE_SELECTED]", Harness.Run("add TWHeroManager", "click TWHeroManagerButton:1.OnClickMe", "show"));
        Assert.DoesNotContain("[IMAGE_SELECTED]", Harness.Run("click TWHeroManagerButton:1.OnClickMe", "show"));
        Assert.DoesNotContain("board TWHeroUpgrade", Harness.Run("add TWHeroUpgrade", "click TWHeroUpgrade.OnClickOK", "show"));
    }
}
