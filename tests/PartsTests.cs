/*
 * Checks single scene components after a new game that the constructor starts: the step button's
 * tap lockout, sounds tied to taps and states, AllRotateMove's turns and moves, the loading rings,
 * a button's renamed event, and editor-time helpers. Sounds are read from SoundManager's one
 * source after silence() stops it, so playing() reports only what the step under test started.
 * Time moves only through Host.run and Host.frame, so the angles and positions in the asserts
 * follow from the seconds passed to them.
 */
using UnityEngine;
using Xunit;
using static GameStates.gameStates;

public class PartsTests : SceneTest
{
    /// <summary>
    /// xUnit builds a new instance per test, so every test here starts in a fresh new game in slot
    /// 0.
    /// </summary>
    public PartsTests()
    {
        newGame();
    }

    [Fact]
    public void aStepButtonIgnoresTapsWithinAQuarterSecond()
    {
        silence();
        tap("stepBtn");
        Assert.Equal(1, anim("stepBtn", "state"));
        Assert.Equal("sound24", playing());
        // Each accepted tap leaves shkafDoor 20 higher. This second tap falls inside the lockout,
        // so the door stays at 20.
        tap("stepBtn");
        Assert.Equal(20f, find("shkafDoor").transform.localPosition.y);

        // After 0.25 s the step button's "state" parameter is back at 0, and the next tap takes
        // the door to 40.
        Host.run(0.25f);
        Assert.Equal(0, anim("stepBtn", "state"));
        tap("stepBtn");
        Host.run(0.2f);
        Assert.Equal(40f, find("shkafDoor").transform.localPosition.y);

        GameObject step = find("stepBtn");
        tap("stepBtn");
        // Both taps around the deactivate and reactivate are counted (40 plus 2 × 20 gives 80), so
        // re-enabling the button ends the lockout.
        step.SetActive(false);
        step.SetActive(true);
        tap("stepBtn");
        Host.run(0.2f);
        Assert.Equal(80f, find("shkafDoor").transform.localPosition.y);
    }

    [Fact]
    public void aSoundOnStatePlaysOnlyInItsStates()
    {
        silence();
        tap("doorLock");
        Assert.Equal("sound5", playing());

        // With doorStete1 at 2, the same tap plays nothing, so doorLock's sound is bound to
        // particular state values.
        setState(doorStete1, 2);
        silence();
        tap("doorLock");
        Assert.Null(playing());
    }

    [Fact]
    public void aChangeLocationButtonPlaysItsSound()
    {
        silence();
        tap("toNextLocation");
        Assert.Equal("sound3", playing());
    }

    [Fact]
    public void allRotateMoveTurnsAndMovesFromWhereItIs()
    {
        int ends = 0;
        AllRotateMove door = find("shkafDoor").GetComponent<AllRotateMove>();
        door.CallEndAction += () => ends++;

        // rotateTo is pressed a second time in the middle of a turn, yet y ends at 180.
        // CallEndAction fires twice over the three calls, and the 0.2 s moveTo reaches x 5.
        press("shkafDoor", "rotateTo", "0", "90", "0");
        Host.run(1.5f);
        Assert.InRange(door.transform.eulerAngles.y, 40f, 50f);
        press("shkafDoor", "rotateTo", "0", "90", "0");
        Host.run(3.1f);
        Assert.Equal(180f, door.transform.eulerAngles.y, 2);
        press("shkafDoor", "moveTo", "5", "0", "0");
        Host.run(0.2f);

        Assert.Equal(5f, door.transform.localPosition.x, 3);
        Assert.Equal(2, ends);
    }

    [Fact]
    public void theLoadingAnimationTurnsUntilStopped()
    {
        // After 0.1 s ring1 stands at 14 and ring3 at 42, three times as far. The angle is
        // unchanged another 0.1 s after stopRotate.
        press("loadingAnim", "startRotate");
        Host.run(0.1f);
        press("loadingAnim", "stopRotate");
        float z = find("loadingRing1").transform.eulerAngles.z;
        Host.run(0.1f);

        Assert.Equal(14f, z, 2);
        Assert.Equal(z, find("loadingRing1").transform.eulerAngles.z);
        Assert.Equal(42f, find("loadingRing3").transform.eulerAngles.z, 2);
    }

    [Fact]
    public void aRenamedButtonHearsTapsUnderItsNewName()
    {
        // Once renamed, an event under the old name leaves matrac_1 at 1, and a tap on matrac2
        // moves it to 2.
        press("matrac", "changeobjNameToListeningPress", "matrac2");

        EventManager.TriggerEvent("matrac");
        Host.frame();
        Assert.Equal(1, state(matrac_1));
        tap("matrac2");
        Assert.Equal(2, state(matrac_1));
    }

    [Fact]
    public void editTimeHelpersFillTheRows()
    {
        GameObject holder = new GameObject("editor");
        holder.SetActive(false);
        MovePropSkinComponent move = holder.AddComponent<MovePropSkinComponent>();
        move.actionID = doorStete2;
        // doorStete2 gets one row per value, 1 to 5, and the target defaults to the component's
        // own object.
        move.initStateValueArray();
        Assert.Equal(new[] { 1, 2, 3, 4, 5 }, System.Array.ConvertAll(move.stateValue, row => row.value));
        Assert.Same(holder, move.targetGO);
        // Marking row 3 as current makes setCurrPosition copy the holder's world position into
        // that row.
        move.stateValue[3].currState = true;
        move.setActiveCurrState();
        holder.transform.position = new Vector3(1f, 2f, 3f);
        move.setCurrPosition();
        Assert.Equal(new Vector3(1f, 2f, 3f), move.stateValue[3].pos);

        AnimatorPropSkinComponent animator = holder.AddComponent<AnimatorPropSkinComponent>();
        animator.actionID = matrac_1;
        animator.initStateValueArray();
        Assert.Equal(3, animator.stateValue.Length);
        // matrac_1 gets three rows, and its comment text is taken from
        // GameStates.gameStateComment.
        animator.setGameStateCommentText(GameStates.gameStateComment[(int)matrac_1]);
        Assert.Equal("1 - закрыт\n2 - открыт\n3 - взяли нож", animator.gameStateCommentText);

        Btn3d btn = holder.AddComponent<Btn3d>();
        btn.actionID = hleb_1;
        btn.addComponentChangeStateUseItem();
        Assert.Equal(hleb_1, holder.GetComponent<ChangeStateUseItem3d>().actionID);
        // Btn2d's helper adds a ChangeState that reads doorStete1, although no actionID was set on
        // the Btn2d here.
        holder.AddComponent<Btn2d>().addComponentChangeSate();
        Assert.Equal(doorStete1, holder.GetComponent<ChangeState>().actionID);

        HintTestScript hintTest = new GameObject("hintTest").AddComponent<HintTestScript>();
        MoveCameraToPoint cameraPoint = new GameObject("cameraPoint").AddComponent<MoveCameraToPoint>();
        // One frame later both objects read as destroyed through Unity's object-to-bool
        // conversion.
        Host.frame();
        Assert.False(hintTest.gameObject || cameraPoint.gameObject);
    }
}
