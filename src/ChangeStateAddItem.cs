/*
 * Btn2d handler that, when its state equals currtState, claims the press, sets targetState and
 * gives the player itemForAddID. It can also set the state named by actionIDAdd.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;

public class ChangeStateAddItem : AdditionalComponentBasic
{
    /// <summary>
    /// Used only when needAdditionalAction is true, together with targetStateAdd and
    /// isSavedTragetStateAdd.
    /// </summary>
    public GameStates.gameStates actionIDAdd;


    public GameStates.gameStates actionID;

    public int currtState;
    public int targetState;

    public Items.gameItems itemForAddID;

    [Space]
    [Header("Изменить дополнительное игровое состояние")]
    public bool needAdditionalAction = false;

    public int targetStateAdd;

    /// <summary>
    /// Passed through to GameStates.setGameStateValue along with the main state change.
    /// </summary>
    public bool isSavedTragetState = true;
    public bool isSavedTragetStateAdd = true;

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
            InventoryManager.Instance.addItemToInventory((int)itemForAddID);
            if (needAdditionalAction)
                GameStates.Instance.setGameStateValue((int)actionIDAdd, targetStateAdd, isSavedTragetStateAdd);

        }
    }
}
