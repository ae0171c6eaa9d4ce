/*
 * xUnit checks of the ballista, the walking enemy, a one-time pickup and the per-slot hero and
 * enemy records, each run against a freshly started game. The tests drive the scene through the
 * SceneTest helpers: tap for objects, press with a holder name, a method name and string
 * arguments, and Host.run with a number of seconds. They then read back animator values, label
 * texts, game states and save-slot data. Several tests switch slots with newGame, continueSlot and
 * restart, so their assertions depend on the order of those calls.
 */
using UnityEngine;
using Xunit;
using static GameStates.gameStates;

public class BallistaTests : SceneTest
{
    /// <summary>
    /// xUnit builds a new instance for every Fact, so each test starts from its own new game rather
    /// than sharing one.
    /// </summary>
    public BallistaTests()
    {
        newGame();
    }

    [Fact]
    public void theBallistaKillsTheEnemyAhead()
    {
        tap("balista");
        // Opening the ballista swaps the two panels' animator values (gameControl 2,
        // balistaControl 1), and the label shows the three arrows a new game starts with.
        Assert.Equal((2, 1), (anim("gameControl"), anim("balistaControl")));
        Assert.Equal("3", text("balistaArrowCount"));

        press("InventoryManager", "balistaReload");
        // Reloading takes one arrow from the account, 3 to 2, and moves balistatState to 2, the
        // loaded value; the label follows.
        Assert.Equal((2, 2), (account.arrowCount, state(balistatState)));
        Assert.Equal("2", text("balistaArrowCount"));
        press("InventoryManager", "balistaFire");

        // Firing drops the state back to 1 and counts the kill both in the current save slot and
        // in the hunter high score.
        Assert.Equal(1, state(balistatState));
        Assert.Equal(1, GameSettings.Instance.getCurrSaveSlot().enemieKillCount);
        Assert.Equal(1, account.highScoreHunter);
        Assert.False(find("enemie").GetComponent<AudioSource>().isPlaying);
        Assert.Equal(1, anim("enemie"));
        // Four seconds of host time are enough for the shot enemy's object to leave the scene.
        Host.run(4f);
        Assert.Null(find("enemie"));

        // The add-arrow button opens the arrow store from the ballista panel, and going back
        // restores the earlier panel values.
        press("InventoryManager", "balistaAddArrow");
        Assert.Equal(1, anim("MenuGetArrow"));
        press("InventoryManager", "balistaBackFromControl");
        Assert.Equal((1, 2), (anim("gameControl"), anim("balistaControl")));
    }

    [Fact]
    public void theBallistaFiresOnlyLoadedAndLoadsOnlyWithArrows()
    {
        // The ballista starts unloaded, so firing first kills nothing.
        press("InventoryManager", "balistaFire");
        Assert.Equal(0, GameSettings.Instance.getCurrSaveSlot().enemieKillCount);

        // With no arrows a reload leaves the state at 1.
        account.arrowCount = 0;
        press("InventoryManager", "balistaReload");
        Assert.Equal(1, state(balistatState));

        account.arrowCount = 1;
        // With one arrow the first reload uses it (1 to 0, state 2); the second finds the ballista
        // loaded and no arrows left, and changes neither value.
        press("InventoryManager", "balistaReload");
        press("InventoryManager", "balistaReload");
        Assert.Equal((0, 2), (account.arrowCount, state(balistatState)));
    }

    [Fact]
    public void theEnemyWalkSoundFollowsItsMoves()
    {
        // The volume string is parsed to 0.5; after going through the menu and continuing the
        // slot, the enemy's walk sound plays at that volume.
        press("SoundManager", "setSoundVolume", "0.5");
        press("InventoryManager", "backToMenuPressed");
        continueSlot();
        AudioSource walk = find("enemie").GetComponent<AudioSource>();
        Assert.True(walk.isPlaying);
        Assert.Equal(0.5f, walk.volume);
        DementorHoditScript dementor = find("enemie").GetComponent<DementorHoditScript>();

        // Stopping the enemy stops the walk sound and standing restarts it, but once sound is
        // muted standing no longer starts it.
        dementor.setStop();
        Assert.False(walk.isPlaying);
        dementor.setStay();
        Assert.True(walk.isPlaying);
        press("SoundManager", "changeSoundMuted");
        dementor.setStop();
        dementor.setStay();
        Assert.False(walk.isPlaying);
    }

    [Fact]
    public void theSkullIsGivenOnce()
    {
        // The second tap must not give a second skull: the item sits in the inventory with its
        // amount label hidden, as it is for a stack of one, and the scene object is gone.
        GameObject skull = find("skull");
        Player.tap(skull);
        Player.tap(skull);

        Assert.NotNull(find("itemIncell" + (int)Items.gameItems.skull));
        Assert.False(shown("cell0Amount"));
        Assert.Null(find("skull"));
    }

    /// <summary>
    /// Shortcut to the GameStates singleton that the record checks read.
    /// </summary>
    static GameStates states { get { return GameStates.Instance; } }

    [Fact]
    public void heroAndEnemyRecordsAreKeptPerSlot()
    {
        // The string arguments are an object name, the alive flag and the sit-or-stand value;
        // "false" reads back as alive 0 and "2" as sit-or-stand 2 once the slot is reloaded.
        press("GameStates", "setHeroPos", "balista", "false", "2");
        string first = (string)press("GameStates", "setEnemiePos", "", "enemie", "1");
        string second = (string)press("GameStates", "setEnemiePos", "", "balista", "1");
        press("GameStates", "removeEnemie", first);
        // Each enemy record gets a key made of a running number followed by 0: enemieNameKey00,
        // then enemieNameKey10. Removing the first leaves one record, yet the next key is
        // enemieNameKey20, so the numbers of removed records are not reused.
        Assert.Equal(("enemieNameKey00", "enemieNameKey10"), (first, second));
        Assert.Equal((1, second), (states.GetEnemiesCount(), states.getEnemieName()));
        Assert.Equal("enemieNameKey20", press("GameStates", "setEnemiePos", "", "enemie", "1"));

        press("InventoryManager", "backToMenuPressed");
        // Slot 1 holds none of these records and reads the defaults: zero position, alive 1,
        // sit-or-stand 1, no enemies.
        newGame("1");
        Assert.Equal((Vector3.zero, 1, 1, 0), (states.GetHeroPos(), states.GetHeroIsAlive(), states.GetHeroSitOrStand(), states.GetEnemiesCount()));

        restart();
        continueSlot();
        // Back in the first slot the saved hero values return, and the enemy count continues from
        // the two records kept before, so one more gives 3.
        Assert.Equal((new Vector3(540f, 150f, 10f), 0, 2), (states.GetHeroPos(), states.GetHeroIsAlive(), states.GetHeroSitOrStand()));
        press("GameStates", "setEnemiePos", "", "enemie", "1");
        Assert.Equal(3, states.GetEnemiesCount());
        // The removed enemy's saved x position, stored under its name key plus 0, stays in
        // PlayerPrefs after removeEnemie.
        Assert.Equal(900f, PlayerPrefs.GetFloat("enemiePosKey_x" + first + "0"));

        press("InventoryManager", "backToMenuPressed");
        // A new game with the default argument resets all of those records to the defaults.
        newGame();
        Assert.Equal((Vector3.zero, 1, 1, 0), (states.GetHeroPos(), states.GetHeroIsAlive(), states.GetHeroSitOrStand(), states.GetEnemiesCount()));
    }
}
