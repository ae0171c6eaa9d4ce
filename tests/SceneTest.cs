/*
 * Base for every scene test. The constructor points PlayerPrefs at a temporary JSON file through
 * PLAYERPREFS_FILE, clears the scene, deletes the file, turns test payment off and builds the
 * scene, and Dispose clears the scene again. The helpers find objects by name, tap them or call
 * their methods through Player, and read texts, animator integers, game states, hint steps and the
 * playing clip. restart quits the host and builds again while the prefs file stays on disk, so
 * tests can tell saved state from unsaved state.
 */
using System;
using System.IO;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Each test starts the example's scene afresh, with empty PlayerPrefs in a temporary file, and
/// plays it as the player would.
/// </summary>
public abstract class SceneTest : IDisposable
{
    static readonly string prefsFile = Path.Combine(Path.GetTempPath(), "escape-game-tests-playerprefs.json");

    protected SceneTest()
    {
        Environment.SetEnvironmentVariable("PLAYERPREFS_FILE", prefsFile);
        Host.clearScene();
        File.Delete(prefsFile);
        // Real-money buttons grant nothing until a test calls setPaidForTest(true).
        BillingStore.setPaidForTest(false);
        start();
    }

    public void Dispose()
    {
        Host.clearScene();
    }

    static void start()
    {
        GameScene.build();
        // The 0.1 s run lets start-up code settle before a test reads anything.
        Host.run(0.1f);
    }

    /// <summary>
    /// The program ends and starts again.
    /// </summary>
    protected static void restart()
    {
        Host.quit();
        start();
    }

    protected static void continueSlot()
    {
        press("MenuMain", "continuePressed", "0");
        Host.run(0.1f);
    }

    protected static GameObject find(string name)
    {
        return Player.find(name);
    }

    protected static void tap(string name)
    {
        Player.tap(find(name));
    }

    protected static object press(string name, string method, params string[] args)
    {
        return Player.press(find(name), method, args);
    }

    protected static void newGame(string slot = "0")
    {
        press("MenuMain", "newGamePressed", slot, "0", "1");
        Host.run(0.1f);
    }

    protected static int state(GameStates.gameStates s)
    {
        return GameStates.Instance.getGameStateValue((int)s);
    }

    protected static void setState(GameStates.gameStates s, int value)
    {
        GameStates.Instance.setGameStateValue((int)s, value);
    }

    protected static string text(string name)
    {
        return find(name).GetComponent<Text>().text;
    }

    protected static bool shown(string name)
    {
        GameObject go = find(name);
        // A missing or destroyed object reads as hidden through Unity's bool conversion.
        return go && go.activeInHierarchy;
    }

    protected static int anim(string name, string parameter = "intPar")
    {
        return find(name).GetComponent<Animator>().GetInteger(parameter);
    }

    protected static PlayFabManager account { get { return PlayFabManager.Instance; } }

    protected static InventoryManager inventory { get { return InventoryManager.Instance; } }

    protected static bool complete(int hintStep)
    {
        // A hint step counts as complete only when its list entry is exactly 1.
        return HintManager.Instance.isActionCompleteList[hintStep] == 1;
    }

    protected static void silence()
    {
        SoundManager.Instance.soundSource.Stop();
    }

    /// <summary>
    /// The clip SoundManager plays now, or null.
    /// </summary>
    protected static string playing()
    {
        AudioSource source = SoundManager.Instance.soundSource;
        // Returns null both when nothing is playing and when the source has no clip.
        return source.isPlaying && source.clip ? source.clip.name : null;
    }
}
