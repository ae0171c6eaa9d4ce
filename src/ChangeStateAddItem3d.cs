/*
 * Btn3d handler that, on a state match, claims the press, sets targetState, adds itemForAddID to
 * the inventory and reports actionComplete to HintManager. It can also set the actionIDAdd state.
 */
using UnityEngine;

public class ChangeStateAddItem3d : AdditionalComponentBasic3d
{
    public GameStates.gameStates actionIDAdd;
    public int currtState=0;
    public int targetState;

    public Items.gameItems itemForAddID;

    [Space]
    [Header("Изменить дополнительное игровое состояние")]
    public bool needAdditionalAction = false;

    public int targetStateAdd;

    bool isCurrPoint = false;


    public bool isSavedTragetState = true;
    public HintManager.ActionEnum actionComplete = HintManager.ActionEnum.none;
    public bool isSavedTragetStateAdd = true;

    public override void onPressed()
    {
        int st = GameStates.Instance.getGameStateValue((int)actionID);

        if (st != currtState) return;
        // If another handler has already claimed this press, nothing happens here, even though the
        // state matched.
        if (gameObject.GetComponent<Btn3d>().currAddComponent != null)
        {
            return;
        }
        gameObject.GetComponent<Btn3d>().currAddComponent = this;


        if (GameStates.Instance.getGameStateValue((int)actionID) == currtState)
        {
			GameStates.Instance.setGameStateValue((int)actionID, targetState, isSavedTragetState);
            InventoryManager.Instance.addItemToInventory((int)itemForAddID);
            HintManager.Instance.completeAction((int)actionComplete);
            if (needAdditionalAction)
                GameStates.Instance.setGameStateValue((int)actionIDAdd, targetStateAdd, isSavedTragetStateAdd);
        }
    }
}
