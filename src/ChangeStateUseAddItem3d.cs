/*
 * Btn3d handler for trading one item for another. On a state match it claims the press and checks
 * the item in hand. If that item is itemForRemoveID, it sets targetState, reports actionComplete,
 * can remove the used item and set the actionIDAdd state, and then adds itemForAddID. With any
 * other item in hand, it can set targetStateIfNot instead.
 */
using UnityEngine;

public class ChangeStateUseAddItem3d : AdditionalComponentBasic3d
{
    public int currtState = 0;
    public int targetState;

    public Items.gameItems itemForRemoveID;
    public Items.gameItems itemForAddID;

    [Header("Установить игровое состояние, если дейсвие НЕ успешно")]
    public bool needTriggerStateEvent = false;
    public int targetStateIfNot;
    [Header("Изменить дополнительное игровое состояние")]
    public bool needAdditionalAction = false;
    public GameStates.gameStates actionIDAdd;
    public int targetStateAdd;


    bool isCurrPoint = false;


    


    public bool isSavedTragetState = true;
    /// <summary>
    /// When false, the used item stays in the inventory after a successful use.
    /// </summary>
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
        // The press is claimed before the item check, so a failed attempt also keeps other
        // handlers on this object from acting on it.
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
                
                // Added last, after the used item may already have been removed, so the new item
                // ends up in the inventory whether or not the old one is kept.
                InventoryManager.Instance.addItemToInventory((int)itemForAddID);
            }
            else
            {
                if (needTriggerStateEvent)
                    GameStates.Instance.setGameStateValue((int)actionID, targetStateIfNot, isSavedTragetStateIfNot);
            }
        }
    }
}
