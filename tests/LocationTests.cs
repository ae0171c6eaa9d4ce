/*
 * xUnit checks of the location: tapping 3D and 2D objects with and without the pointer over UI,
 * using items in hand on them, puzzle panels, props that follow game states, saved states per
 * slot, the event bus, and the inventory's stacks. Each test starts from a new game and plays
 * through taps, press calls and direct state or inventory calls. It then reads game states,
 * completed hint steps, inventory cells and what is shown. Game states are read and sent as events
 * by their integer index, so listeners subscribe under that number written as a string.
 */
using System.Collections.Generic;
using UnityEngine;
using Xunit;
using static GameStates.gameStates;
using static Items.gameItems;

public class LocationTests : SceneTest
{
    public LocationTests()
    {
        newGame();
    }

    [Fact]
    public void tapped3dObjectsRunTheirActionsThenTheirEvent()
    {
        // While the pointer is over UI a tap on a 3D object does nothing, so matrac_1 stays at its
        // start value 1.
        Host.pointerOverUI = true;
        tap("matrac");
        Assert.Equal(1, state(matrac_1));
        Host.pointerOverUI = false;

        // A free tap moves matrac_1 to 2 and completes hint step 0.
        tap("matrac");
        Assert.Equal(2, state(matrac_1));
        Assert.Null(find("itemIncell2"));
        Assert.True(complete(0));

        // Tapping cell0 takes the first cell's item into hand; using it on hleb sets hleb_1 to 2,
        // empties the hand (index 0) and completes steps 1 and 2.
        tap("matrac");
        tap("cell0");
        tap("hleb");
        Assert.Equal(2, state(hleb_1));
        Assert.Null(find("itemIncell2"));
        Assert.Equal(0, inventory.inHandItemInd);
        Assert.True(complete(1) && complete(2));

        // gaechniuKluch, taken into hand from cell1, is used on kran: after half a second
        // kranState is 2, the kran item is in the inventory and gaechniuKluch is used up.
        tap("hleb");
        tap("gaechniuKluch");
        tap("cell1");
        tap("kran");
        Host.run(0.5f);
        Assert.Equal(2, state(kranState));
        Assert.NotNull(find("itemIncell" + (int)kran));
        Assert.Null(find("itemIncell" + (int)gaechniuKluch));
        Assert.True(complete(3) && complete(24) && complete(25));

        // Tapping kniga adds a single diary page.
        tap("kniga");
        Assert.Single(DiaryManager.Instance.items);
    }

    [Fact]
    public void aWrongItemInHandSetsTargetStateIfNotOnlyWhereAsked()
    {
        List<string> heard = new List<string>();
        // s is the event name, so the single "0" heard is (int)doorStete1, and hleb_1 sent
        // nothing.
        EventManager.StartListening(((int)doorStete1).ToString(), (s, hero) => heard.Add(s));
        EventManager.StartListening(((int)hleb_1).ToString(), (s, hero) => heard.Add(s));
        tap("gaechniuKluch");
        tap("cell0");

        // With gaechniuKluch in hand, door1 still sends its state event though its value stays 1,
        // hleb sends none, and the item stays in hand through both taps.
        tap("door1");
        tap("hleb");

        Assert.Equal(new[] { "0" }, heard);
        Assert.Equal((1, 1), (state(doorStete1), state(hleb_1)));
        Assert.Equal((int)gaechniuKluch, inventory.inHandItemInd);
    }

    [Fact]
    public void tapped2dObjectsRunTheirActionsButNotUnderUI()
    {
        // 2D objects also ignore taps under UI.
        Host.pointerOverUI = true;
        tap("tumba3door1");
        Assert.Equal(1, state(Tumba_3_door1));
        Host.pointerOverUI = false;

        // tumba3door1 opens, otvertka and batareyka are picked up, and the items in cells 0 and 1
        // are used on sunduk3 and tvYashik. Both items are used up, kulon2 is gained, and kniga2
        // adds one page.
        tap("tumba3door1");
        tap("otvertka");
        tap("batareyka");
        tap("cell0");
        tap("sunduk3");
        tap("cell1");
        tap("tvYashik");
        tap("kniga2");

        Assert.Equal((2, 2, 2, 2), (state(Tumba_3_door1), state(otvertka_State), state(sunduk3_otv), state(tvYashikState)));
        Assert.NotNull(find("itemIncell" + (int)kulon2));
        Assert.Null(find("itemIncell" + (int)batareyka));
        Assert.Null(find("itemIncell" + (int)otvertka));
        Assert.Single(DiaryManager.Instance.items);
    }

    [Fact]
    public void aPuzzlePanelIsReusedAndSetsItsStatesWhenSolved()
    {
        // The first tap creates the puzzle panel as a clone; while it is open the sitUp and hint
        // buttons hide, and closing brings them back.
        tap("tumba4door2");
        GameObject panel = find("puzzlePanel(Clone)");
        Assert.True(panel.activeInHierarchy);
        Assert.False(shown("sitUp") || shown("hintBtn"));
        press("puzzlePanel(Clone)", "closePanel");
        Assert.True(shown("sitUp") && shown("hintBtn"));

        // A second tap shows the same instance again rather than making another.
        tap("tumba4door2");
        Assert.Same(panel, find("puzzlePanel(Clone)"));
        Assert.True(panel.activeInHierarchy);
        // Solving sets both door states to 2, completes step 5 and hides the panel, which stays as
        // the container's only child.
        press("puzzlePanel(Clone)", "gameComplete");

        Assert.Equal((2, 2), (state(yashik3krutilki_Tumba4_Door2), state(Tumba4_Door1)));
        Assert.True(complete(5));
        Assert.False(panel.activeInHierarchy);
        Assert.Equal(1, MenuMain.Instance.LocationPanelCanvasContainer.transform.childCount);

        // A different door adds a second panel as child 1, and solving that panel sets its own
        // state.
        tap("tumba4door3");
        MenuMain.Instance.LocationPanelCanvasContainer.transform.GetChild(1).GetComponent<CanvasPanelBasic>().gameComplete();
        Assert.Equal(2, state(yashikPyatnashki_Tumba4_Door3));
    }

    [Fact]
    public void propsFollowTheirStates()
    {
        // matracModel is visible and door1Model's animator is at 1 in a new game.
        Assert.True(shown("matracModel"));
        Assert.Equal(1, anim("door1Model"));

        silence();
        // Taking matrac hides its model and plays sound6.
        tap("matrac");
        Assert.False(shown("matracModel"));
        Assert.Equal("sound6", playing());

        // The door animator takes 2 at state 2 and keeps 2 at state 3, with sound7 the last sound
        // played.
        setState(doorStete1, 2);
        setState(doorStete1, 3);
        Assert.Equal(2, anim("door1Model"));
        Assert.Equal("sound7", playing());

        // The kran model moves from y 300 to 340 over about half a second. Partway through it sits
        // between 310 and 330, and kranState reads tempGameStateValue. The move ends at (330, 340,
        // 20), turned 90 degrees about z (checked to two decimals), and only then does kranState
        // become 2.
        setState(kranState, 2);
        Host.run(0.25f);
        Transform kranModel = find("kranModel").transform;
        Assert.InRange(kranModel.position.y, 310f, 330f);
        Assert.Equal(GameStates.tempGameStateValue, state(kranState));
        Host.run(0.3f);
        Assert.Equal(new Vector3(330f, 340f, 20f), kranModel.position);
        Assert.Equal(90f, kranModel.eulerAngles.z, 2);
        Assert.Equal(2, state(kranState));
        Assert.Equal(2, anim("door1Model"));

        // A new game in slot 1 shows the start poses, and continuing the first slot puts every
        // prop at once where its saved state leaves it.
        press("InventoryManager", "backToMenuPressed");
        newGame("1");
        Assert.True(shown("matracModel"));
        Assert.Equal(1, anim("door1Model"));
        Assert.Equal(new Vector3(330f, 300f, 20f), find("kranModel").transform.position);
        press("InventoryManager", "backToMenuPressed");
        continueSlot();
        Assert.False(shown("matracModel"));
        Assert.Equal(2, anim("door1Model"));
        Assert.Equal(new Vector3(330f, 340f, 20f), find("kranModel").transform.position);

        // Setting matrac_1 back to 1 shows the model again within 1.1 seconds.
        tap("matrac");
        setState(matrac_1, 1);
        Host.run(1.1f);
        Assert.True(shown("matracModel"));
    }

    [Fact]
    public void gameStatesKeepSavedValuesPerSlotAndSendEveryChange()
    {
        List<string> heard = new List<string>();
        EventManager.StartListening(((int)matrac_1).ToString(), (s, hero) => heard.Add(s));
        EventManager.StartListening(((int)hleb_1).ToString(), (s, hero) => heard.Add(s));

        // The heard names show that matrac_1 and hleb_1 are 38 and 39; across these four calls
        // exactly one message arrives per state.
        setState(matrac_1, 2);
        GameStates.Instance.setGameStateValue((int)hleb_1, 3, false);
        // setTempGameStateValue puts tempGameStateValue in the state, and setPrevGameStateValue
        // brings back the 2 it held.
        GameStates.Instance.setTempGameStateValue((int)matrac_1);
        Assert.Equal(GameStates.tempGameStateValue, state(matrac_1));
        GameStates.Instance.setPrevGameStateValue((int)matrac_1);

        Assert.Equal(new[] { "38", "39" }, heard);
        Assert.Equal((2, 3), (state(matrac_1), state(hleb_1)));
        // Reloading keeps matrac_1 at 2, but hleb_1 falls back to 1, so a value set with false as
        // the third argument is not saved; slot 1 still reads the start value.
        restart();
        continueSlot();
        Assert.Equal((2, 1), (state(matrac_1), state(hleb_1)));
        press("InventoryManager", "backToMenuPressed");
        newGame("1");
        Assert.Equal(1, state(matrac_1));
    }

    [Fact]
    public void theEventBusCallsItsListenersWithTheHeroFlag()
    {
        List<bool> heard = new List<bool>();
        // Kept in a variable because StopListening needs the same delegate that was added; a new
        // lambda capturing heard would not match it.
        UnityEngine.Events.UnityAction<string, bool> listener = (s, hero) => heard.Add(hero);
        EventManager.StartListening("bell", listener);

        // An explicit false arrives as false, no flag arrives as true, and after StopListening the
        // third trigger reaches nobody.
        EventManager.TriggerEvent("bell", false);
        EventManager.TriggerEvent("bell");
        EventManager.StopListening("bell", listener);
        EventManager.TriggerEvent("bell");

        Assert.Equal(new[] { false, true }, heard);
    }

    [Fact]
    public void theInventoryStacksHandsAndRemovesItems()
    {
        // Two arrows share cell0 with the label 2, and key1 takes the next cell. A pickup
        // animation object flies to the in-hand spot: at 2.1 seconds it sits on inHandGO, and half
        // a second later it is removed.
        inventory.addItemToInventory((int)arrow);
        inventory.addItemToInventory((int)arrow);
        inventory.addItemToInventory((int)key1);
        Assert.Equal("2", text("cell0Amount"));
        GameObject flying = find("itemAnimContainer").transform.GetChild(0).gameObject;
        Assert.NotNull(flying.GetComponent<ItenAnimOnTakeScript>());
        Host.run(2.1f);
        Assert.Equal(inventory.inHandGO.transform.position, flying.transform.position);
        Host.run(0.5f);
        Assert.Equal(0, find("itemAnimContainer").transform.childCount);

        // Tapping a cell puts its item in hand with the stack count, tapping it again empties the
        // hand (index 0), and tapping another cell moves the active marker there.
        tap("cell0");
        Assert.Equal(((int)arrow, "2"), (inventory.inHandItemInd, text("inHandAmount")));
        tap("cell0");
        Assert.Equal(0, inventory.inHandItemInd);
        tap("cell0");
        tap("cell1");
        Assert.Equal((int)key1, inventory.inHandItemInd);
        Assert.False(shown("cell0Active"));
        Assert.True(shown("cell1Active"));

        // Removing one of two arrows hides the label, since a single item shows none; the last
        // removal clears the cell a frame later and leaves the hand empty.
        inventory.removeItemFromInventory((int)arrow);
        Assert.False(shown("cell0Amount"));
        inventory.removeItemFromInventory((int)arrow);
        Host.frame();
        Assert.Null(find("itemIncell" + (int)arrow));
        Assert.Equal(0, inventory.inHandItemInd);
        Assert.False(shown("inHandContainer"));
        Assert.Equal(1, account.arrowCount);
    }

    [Fact]
    public void aStacksLabelShowsFromTwoAndPast99()
    {
        // One arrow shows no label; at 100 arrows the label caps as 99+, and removing one shows
        // the plain 99.
        inventory.addItemToInventory((int)arrow);
        Assert.False(shown("cell0Amount"));
        for (int i = 1; i < 100; i++) inventory.addItemToInventory((int)arrow);
        Assert.Equal("99+", text("cell0Amount"));
        inventory.removeItemFromInventory((int)arrow);
        Assert.Equal("99", text("cell0Amount"));
    }
}
