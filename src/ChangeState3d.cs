/*
 * Btn3d handler that acts when its watched state equals currtState. It claims the press, sets the
 * state to targetState, reports actionComplete to HintManager and can set an additional state.
 */
using UnityEngine;

public class ChangeState3d : AdditionalComponentBasic3d
{
    public int currtState=0;
    public int targetState;

    [Space]
    [Header("Изменить дополнительное игровое состояние")]
    public bool needAdditionalAction = false;
    public GameStates.gameStates actionIDAdd;
    public int targetStateAdd;


    bool isCurrPoint = false;


    public bool isSavedTragetState = true;
    /// <summary>
    /// Passed to HintManager.completeAction on success; it defaults to none.
    /// </summary>
    public HintManager.ActionEnum actionComplete = HintManager.ActionEnum.none;
    public bool isSavedTragetStateAdd = true;

    public override void onPressed()
    {
        int st = GameStates.Instance.getGameStateValue((int)actionID);

        if (st != currtState) return;
        if (gameObject.GetComponent<Btn3d>().currAddComponent != null)
        {
            return;
        }
        // Set before the state changes, so a handler on the same object whose currtState equals
        // this targetState stays idle until the next press.
        gameObject.GetComponent<Btn3d>().currAddComponent = this;


        if (GameStates.Instance.getGameStateValue((int)actionID) == currtState)
        {
			GameStates.Instance.setGameStateValue((int)actionID, targetState, isSavedTragetState);
            HintManager.Instance.completeAction((int)actionComplete);
            if (needAdditionalAction)
                GameStates.Instance.setGameStateValue((int)actionIDAdd, targetStateAdd, isSavedTragetStateAdd);
        }
    }
}
