/*
 * Btn2d handler that, when the state matches currtState, claims the press, sets targetState and
 * adds a diary instruction.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;

public class ChangeStateAddDiaryItem : AdditionalComponentBasic
{
    public GameStates.gameStates actionID;

    public int currtState;
    public int targetState;

    /// <summary>
    /// An index into DiaryManager's instructionState, so it must be below that manager's
    /// instructionCount. Adding an index that is already there does nothing.
    /// </summary>
    public Items.diaryItems diaryItemForAddID;

    public bool isSavedTragetState = true;


    public override void onPressed()
    {
        int st = GameStates.Instance.getGameStateValue((int)actionID);

        if (st != currtState) return;
        if (gameObject.GetComponent<Btn2d>().currAddComponent != null)
        {
            return;
        }
        gameObject.GetComponent<Btn2d>().currAddComponent = this;


        if (GameStates.Instance.getGameStateValue((int)actionID) == currtState)
        {
			GameStates.Instance.setGameStateValue((int)actionID, targetState, isSavedTragetState);
            DiaryManager.Instance.addInstruction((int)diaryItemForAddID);

        }
    }
}
