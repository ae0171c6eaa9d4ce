/*
 * xUnit checks of the in-game HUD: the cell panel and its header, pause and resume messages, the
 * sit and stand button skins, the diary's paging, and the hint flow from the ask panel through the
 * step frames to the hint store. Each test starts from a new game built in the constructor and
 * drives buttons through press. It then checks the paused flag, animator values, shown objects and
 * label texts. The listen helper records each message of the events a test names into heard, so
 * tests can assert both which events were sent and in what order.
 */
using System.Collections.Generic;
using UnityEngine;
using Xunit;

public class HudTests : SceneTest
{
    readonly List<string> heard = new List<string>();

    public HudTests()
    {
        newGame();
    }

    void listen(string eventName)
    {
        // Each message is stored as its name, a space and the hero flag, so a pause sent with the
        // flag false reads "pauseGame False".
        EventManager.StartListening(eventName, (s, hero) => heard.Add(s + " " + hero));
    }

    [Fact]
    public void theCellPanelPausesAndShowsTheGamesHeader()
    {
        // With infinite hints on, the panel hides its buttons for getting more hints, and the one
        // kill recorded here shows up as kills - 1 in the header.
        account.infinityHints = 1;
        GameSettings.Instance.enemieKilled();

        press("InventoryManager", "showCellPanel");

        // Showing the panel pauses the game and swaps the panel and control animator values to 1
        // and 2; going back undoes both.
        Assert.True(inventory.isPaused);
        Assert.Equal((1, 2), (anim("cellPanel"), anim("gameControl")));
        Assert.Equal("Easy  |  Dementor  |  kills - 1", text("gameHeader"));
        Assert.False(shown("getHints") || shown("getHintsBtn"));
        press("InventoryManager", "backFromCellPanel");
        Assert.False(inventory.isPaused);
        Assert.Equal((2, 1), (anim("cellPanel"), anim("gameControl")));
    }

    [Fact]
    public void pauseAndResumeAreSent()
    {
        listen(MyEventsNames.PAUSE_GAME);
        listen(MyEventsNames.RESUME_GAME);

        press("InventoryManager", "pauseGame");
        Assert.True(inventory.isPaused);
        press("InventoryManager", "resumeGame");

        Assert.False(inventory.isPaused);
        // Both messages go out with the hero flag false, pause before resume.
        Assert.Equal(new[] { "pauseGame False", "resumeGame False" }, heard);
    }

    [Fact]
    public void sitAndStandSwitchTheUpDownSkins()
    {
        listen(MyEventsNames.UP_DOWN_PRESSED);

        // The three messages show only the up skin, only the down skin, or neither.
        EventManager.TriggerEvent(MyEventsNames.SHOW_UP);
        Assert.True(shown("upBtnSkin") && !shown("downBtnSkin"));
        EventManager.TriggerEvent(MyEventsNames.SHOW_DOWN);
        Assert.True(!shown("upBtnSkin") && shown("downBtnSkin"));
        EventManager.TriggerEvent(MyEventsNames.HIDE_UP_DOWN);
        Assert.False(shown("upBtnSkin") || shown("downBtnSkin"));

        silence();
        // The button sends its own message with the hero flag true and plays sound12.
        press("InventoryManager", "upDownPressed");
        Assert.Equal(new[] { "UPDownPressed True" }, heard);
        Assert.Equal("sound12", playing());
    }

    [Fact]
    public void theDiaryPagesThroughPagesAddedOnce()
    {
        press("DiaryManager", "showDiaryPanel");
        Assert.True(shown("diaryPanel"));
        // With no pages yet, the right arrow stays hidden.
        Assert.False(shown("diaryRight"));

        // The second tap on the same book adds nothing, so two books make two pages.
        tap("kniga");
        tap("kniga");
        tap("kniga2");

        press("DiaryManager", "showDiaryPanel");
        // The indicator reads current page over total; the left arrow hides on the first page and
        // the right one on the last, and only the current page's item is active.
        Assert.Equal("1/2", text("diaryPageInd"));
        Assert.False(shown("diaryLeft"));
        Assert.True(shown("diaryRight"));
        press("DiaryManager", "btnRightPressed");
        Assert.Equal("2/2", text("diaryPageInd"));
        Assert.True(shown("diaryLeft"));
        Assert.False(shown("diaryRight"));
        Assert.False(DiaryManager.Instance.items[0].activeSelf);
        Assert.True(DiaryManager.Instance.items[1].activeSelf);
        press("DiaryManager", "btnLeftPressed");
        Assert.Equal("1/2", text("diaryPageInd"));
        press("DiaryManager", "hideDiaryPanel");
        Assert.False(shown("diaryPanel"));
    }

    [Fact]
    public void aHintWalksTheFramesOfTheFirstOpenStep()
    {
        // With infinite hints the button skips the ask panel and starts the first uncompleted step
        // at once, pausing the game.
        account.infinityHints = 1;

        press("InventoryManager", "hintPrecced");
        Assert.True(inventory.isPaused);
        Assert.Equal(0, HintManager.Instance.currAction);
        // After about a second the hint camera replaces the location camera as Camera.main, placed
        // at (0, 0, -10).
        Host.run(1.1f);
        Assert.False(LocationScriptBasic.Instance.mainCamera.enabled);
        Assert.Same(HintManager.Instance.hintCamera, Camera.main);
        Assert.Equal(new Vector3(0f, 0f, -10f), Camera.main.transform.position);
        Assert.True(shown("hintBtnRight"));
        Assert.False(shown("hintBtnLeft"));

        // The first step has two frames. Moving right to the second adds one child under the
        // items, indicators and panels containers and hides the right arrow; moving back removes
        // the item again.
        press("HintManager", "btnRightShowHintPressed");
        Assert.Equal(1, find("hintItems").transform.childCount);
        Assert.Equal(1, find("hintIndicators").transform.childCount);
        Assert.Equal(1, find("hintPanels").transform.childCount);
        Assert.True(shown("hintBtnLeft"));
        Assert.False(shown("hintBtnRight"));
        press("HintManager", "btnLeftShowHintPressed");
        Assert.Equal(0, find("hintItems").transform.childCount);

        // Closing gives the main camera back after half a second, resumes the game, restores the
        // control panel and clears the indicators.
        press("HintManager", "showHintClozePressed");
        Host.run(0.5f);
        Assert.Same(LocationScriptBasic.Instance.mainCamera, Camera.main);
        Assert.False(inventory.isPaused);
        Assert.Equal(1, anim("gameControl"));
        Assert.Equal(0, find("hintIndicators").transform.childCount);
    }

    [Fact]
    public void theAskPanelSpendsAHintOrResumes()
    {
        // Without infinite hints the ask panel opens first and shows the two hints a new game has.
        press("InventoryManager", "hintPrecced");
        Assert.Equal(1, anim("askUseHintPanel"));
        Assert.Equal("Use a hint? Hints left: 2", text("askHintText"));
        // Closing the panel resumes without spending; answering yes spends one hint, 2 to 1, and
        // shows step 0.
        press("HintManager", "askUsePanelCloze");
        Assert.False(inventory.isPaused);
        Assert.Equal(2, account.hintsCount);

        press("InventoryManager", "hintPrecced");
        press("HintManager", "askUsePanelYes");
        Assert.Equal(1, account.hintsCount);
        Assert.Equal(0, HintManager.Instance.currAction);
        Assert.Equal(1, anim("showHintPanel"));
    }

    [Fact]
    public void withNoHintsLeftTheHintStoreOpensFromTheGame()
    {
        // With no hints left, the button opens the hint store instead of the ask panel, and going
        // back from the store resumes.
        account.hintsCount = 0;

        press("InventoryManager", "hintPrecced");

        Assert.Equal(1, anim("MenuGetHints"));
        Assert.NotEqual(1, anim("askUseHintPanel"));
        press("MenuGetHints", "pressedBackBtn");
        Assert.False(inventory.isPaused);
    }

    [Fact]
    public void withAllStepsDoneTheHintButtonDoesNothing()
    {
        // Completing every step in actionList leaves no step to hint, so the button neither pauses
        // nor opens the ask panel.
        for (int i = 0; i < HintManager.actionList.Length; i++) HintManager.Instance.completeAction(i);

        press("InventoryManager", "hintPrecced");

        Assert.False(inventory.isPaused);
        Assert.Equal(0, anim("askUseHintPanel"));
    }
}
