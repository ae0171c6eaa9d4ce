/*
 * Drives the main menu through SceneTest's helpers and checks what it leaves in PlayerPrefs, the
 * GameSettings save slots and the scene. Each test reaches MenuMain, InventoryManager,
 * MenuDailyPrize or MenoConfig by object name and method name, then reads results back through
 * GameStates, HintManager, the inventory, texts and Animator integers. restart quits and rebuilds
 * the scene while the PlayerPrefs file survives, so it separates what a slot saved from what was
 * only in memory.
 */
using System.Collections.Generic;
using UnityEngine;
using Xunit;
using static GameStates.gameStates;

public class MenuTests : SceneTest
{
    [Fact]
    public void newGameClearsTheSlotsLeftoversAndShowsTheHud()
    {
        // Leftover keys are seeded before the new game, so the asserts below show that a new game
        // in slot 1 does not pick them up.
        PlayerPrefs.SetInt("matrac_11", 3);
        PlayerPrefs.SetInt("cellState10", 2);
        PlayerPrefs.SetInt("itemAmount10", 1);
        PlayerPrefs.SetInt("hintManagerActionCompleteInd10", 1);

        // The helper passes "0" and "1" after the slot, and the slot read back carries zoneInd 0,
        // enemieType 0 and difficulty 1.
        newGame("1");

        SaveSlotState slot = GameSettings.Instance.getSaveSlot(1);
        Assert.Equal((1, 0, 0, 1), (slot.isEmpty, slot.zoneInd, slot.enemieType, slot.difficulty));
        Assert.Equal(1, state(matrac_1));
        Assert.False(PlayerPrefs.HasKey("cellState10"));
        Assert.Null(find("itemIncell2"));
        Assert.False(complete(0));
        Assert.False(shown("menuPanel"));
        Assert.True(shown("zone1"));
        Assert.Equal(1, anim("gameControl"));
    }

    [Fact]
    public void aContinuedSlotComesBackAfterARestart()
    {
        newGame();
        tap("matrac");
        tap("matrac");
        inventory.addItemToInventory((int)Items.gameItems.arrow);
        inventory.addItemToInventory((int)Items.gameItems.arrow);

        // Everything asserted after continueSlot must have come from what the first run saved,
        // because restart rebuilds the scene.
        restart();
        continueSlot();

        Assert.Equal(3, state(matrac_1));
        Assert.True(complete(1));
        Assert.NotNull(find("itemIncell2"));
        Assert.Equal("2", text("cell1Amount"));
        Assert.True(shown("cell1Amount"));
        // Tapping the restored cell puts an arrow in hand, so the cell holds the item and not only
        // its count label.
        tap("cell1");
        Assert.Equal((int)Items.gameItems.arrow, inventory.inHandItemInd);
    }

    [Fact]
    public void aDeletedSlotReadsEmpty()
    {
        newGame();
        tap("matrac");
        tap("matrac");
        // A kill is counted first, so the zero kill count after deletion is a reset rather than
        // the starting value.
        GameSettings.Instance.enemieKilled();

        restart();
        press("MenuMain", "deleteSlotPressed", "0");

        SaveSlotState slot = GameSettings.Instance.getSaveSlot(0);
        Assert.Equal((0, 0, 0), (slot.isEmpty, slot.enemieKillCount, slot.progress));
        Assert.False(PlayerPrefs.HasKey("matrac_10"));
        Assert.False(PlayerPrefs.HasKey("cellState00"));
        Assert.False(PlayerPrefs.HasKey("hintManagerActionCompleteInd00"));
    }

    [Fact]
    public void backToTheMenuHidesTheHudAndDestroysOpenPanels()
    {
        newGame();
        tap("tumba4door2");
        Assert.NotNull(find("puzzlePanel(Clone)"));
        // The reference is kept so that it can be tapped while the menu is showing; matrac_1 must
        // then stay at 1.
        GameObject matrac = find("matrac");

        press("InventoryManager", "backToMenuPressed");

        Assert.Equal((3, 3, 3), (anim("gameControl"), anim("cellPanel"), anim("balistaControl")));
        Assert.True(shown("menuPanel"));
        Assert.Null(find("puzzlePanel(Clone)"));
        Player.tap(matrac);
        Assert.Equal(1, state(matrac_1));
    }

    [Fact]
    public void theDailyPrizeOpensOneChestOnceADay()
    {
        Assert.Equal(1, anim("MenuDailyPrize"));
        Assert.Equal("+ 50", text("prizeCoins"));

        // A fresh account holds 200 coins, so 250 means only the first chest paid its 50; the
        // later press on chest 1 adds nothing and leaves s1Open hidden.
        press("MenuDailyPrize", "pressed2");
        press("MenuDailyPrize", "pressed1");

        Assert.Equal(250, account.coinsCount);
        Assert.True(shown("s2Open"));
        Assert.False(shown("s1Open"));
        Host.run(3f);
        Assert.Equal(2, anim("MenuDailyPrize"));

        // A restart within the same day leaves the panel's intPar at 0.
        restart();
        Assert.Equal(0, anim("MenuDailyPrize"));
    }

    [Fact]
    public void aChosenLanguageIsKeptAndUsedForTexts()
    {
        List<string> heard = new List<string>();
        // The listener counts LANGUAGE_CHANGED events, so Assert.Single shows that one button
        // press raises exactly one event.
        EventManager.StartListening(MyEventsNames.LANGUAGE_CHANGED, (s, hero) => heard.Add(s));
        press("MenoConfig", "show");

        press("MenoConfig", "btnLangPressed", "1");

        Assert.Single(heard);
        Assert.True(shown("langIndicator1"));
        Assert.False(shown("langIndicator0"));
        restart();
        newGame();
        press("InventoryManager", "showCellPanel");
        // The header is built in the language picked before the restart, which shows that the
        // choice was stored.
        Assert.Equal("Легко  |  Дементор  |  убийства - 0", text("gameHeader"));
    }
}
