/*
 * Btn3d counterpart of the 2D diary handler. On a state match it claims the press, sets
 * targetState, adds diaryItemForAddID to the diary and reports actionComplete to HintManager.
 */
using UnityEngine;

public class ChangeStateAddDiaryItem3d : AdditionalComponentBasic3d
{
    public int currtState = 0;
    public int targetState;

    public Items.diaryItems diaryItemForAddID;

    bool isCurrPoint = false;


    public bool isSavedTragetState = true;
    public HintManager.ActionEnum actionComplete = HintManager.ActionEnum.none;

    public override void onPressed()
    {
        int st = GameStates.Instance.getGameStateValue((int)actionID);

        if (st != currtState) return;
        if (gameObject.GetComponent<Btn3d>().currAddComponent != null)
        {
            return;
        }
        gameObject.GetComponent<Btn3d>().currAddComponent = this;


        if (GameStates.Instance.getGameStateValue((int)actionID) == currtState)
        {
			GameStates.Instance.setGameStateValue((int)actionID, targetState, isSavedTragetState);
            // DiaryManager skips indices it has already added, so a repeated diary item creates no
            // second page.
            DiaryManager.Instance.addInstruction((int)diaryItemForAddID);
            HintManager.Instance.completeAction((int)actionComplete);

        }
    }
}
