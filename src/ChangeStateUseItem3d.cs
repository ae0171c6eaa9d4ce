/*
 * Btn3d handler that uses up an item. On a state match it claims the press, and if the item in
 * hand is itemForRemoveID it sets targetState, reports actionComplete, can remove the item and can
 * set the actionIDAdd state. With any other item in hand, it can set targetStateIfNot instead.
 */
using UnityEngine;

public class ChangeStateUseItem3d : AdditionalComponentBasic3d
{


    public int currtState=0;
    public int targetState;


    public Items.gameItems itemForRemoveID;

    [Header("Установить игровое состояние, если дейсвие НЕ успешно")]
    public bool needTriggerStateEvent = false;
    /// <summary>
    /// Example: with currtState 0, targetState 2, targetStateIfNot 1 and needTriggerStateEvent set,
    /// holding the right item gives 2 and anything else gives 1. After either change, presses do
    /// nothing until the state is 0 again.
    /// </summary>
    public int targetStateIfNot;

    [Header("Изменить дополнительное игровое состояние, если дейсвие успешно")]
    public bool needAdditionalAction = false;
    public GameStates.gameStates actionIDAdd;
    public int targetStateAdd;

    bool isCurrPoint = false;



    public bool isSavedTragetState = true;
    public bool needRemoveItemAfterAction = true;
    public HintManager.ActionEnum actionComplete = HintManager.ActionEnum.none;
    public bool isSavedTragetStateIfNot = true;
    public bool isSavedTragetStateAdd = true;

    public override void onPressed()
    {
        int st = GameStates.Instance.getGameStateValue((int)actionID);
        if (st != currtState) return;
        if (gameObject.GetComponent<Btn3d>().currAddComponent != null)
        {
            return;
        }
        // Claimed before the hand check, so a wrong-item attempt still blocks other handlers on
        // this object for this press.
        gameObject.GetComponent<Btn3d>().currAddComponent = this;


        if (GameStates.Instance.getGameStateValue((int)actionID) == currtState)
        {
            if (InventoryManager.Instance.inHandItemInd == (int)itemForRemoveID)
            {
				GameStates.Instance.setGameStateValue((int)actionID, targetState, isSavedTragetState);
                HintManager.Instance.completeAction((int)actionComplete);
                if (needRemoveItemAfterAction)
                    InventoryManager.Instance.removeItemFromInventory((int)itemForRemoveID);

				if (needAdditionalAction)
                    GameStates.Instance.setGameStateValue((int)actionIDAdd, targetStateAdd, isSavedTragetStateAdd);
            }
            else
            {
                if (needTriggerStateEvent)
					GameStates.Instance.setGameStateValue((int)actionID, targetStateIfNot, isSavedTragetStateIfNot);
            }
        }
    }
}
