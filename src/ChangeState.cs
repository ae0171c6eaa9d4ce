/*
 * Btn2d handler that moves one game state from currtState to targetState on a press and can also
 * set a second state. It claims the press through Btn2d.currAddComponent so that no other handler
 * on the object acts on it.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;

public class ChangeState : AdditionalComponentBasic
{
    public GameStates.gameStates actionID;

    public int currtState;
    public int targetState;

    [Space]
    [Header("Изменить дополнительное игровое состояние")]
    public bool needAdditionalAction = false;
    public GameStates.gameStates actionIDAdd;
    public int targetStateAdd;

    public bool isSavedTragetState = true;
    public bool isSavedTragetStateAdd = true;


    public override void onPressed()
    {
        int st = GameStates.Instance.getGameStateValue((int)actionID);

        // Example: with the state at 2, currtState 2 and targetState 3, a press sets it to 3.
        // While the state is anything other than 2, presses do nothing here.
        if (st != currtState) return;
        if (gameObject.GetComponent<Btn2d>().currAddComponent != null)
        {
            return;
        }
        // Claiming before the state changes keeps a handler that expects the new value from
        // running on this same press.
        gameObject.GetComponent<Btn2d>().currAddComponent = this;


        if (GameStates.Instance.getGameStateValue((int)actionID) == currtState)
        {
			GameStates.Instance.setGameStateValue((int)actionID, targetState, isSavedTragetState);
            if (needAdditionalAction)
                GameStates.Instance.setGameStateValue((int)actionIDAdd, targetStateAdd, isSavedTragetStateAdd);
        }
    }
}
