/*
 * Unity button add-on that, when a game state holds currtState and the hero holds itemForRemoveID,
 * moves that state to targetState, can remove the held item and can set a second state. With
 * another item in hand it can instead set targetStateIfNot.
 */
using UnityEngine;

public class ChangeStateUseItem : AdditionalComponentBasic
{
    public GameStates.gameStates actionID;
    
    public int currtState;
    public int targetState;

    public Items.gameItems itemForRemoveID;

    public bool needRemoveItemAfterAction;



    [Header("Установить игровое состояние, если дейсвие НЕ успешно")]
    public bool needTriggerStateEvent;
    public int  targetStateIfNot;

    [Header("Изменить дополнительное игровое состояние, если дейсвие успешно")]
    public bool needAdditionalAction;
    public GameStates.gameStates actionIDAdd;
    public int targetStateAdd;

    public bool isSavedTragetState = true;
    public bool isSavedTragetStateIfNot = true;
    public bool isSavedTragetStateAdd = true;

    public override void onPressed()
    {
        if (GameStates.Instance.getGameStateValue((int)actionID) != currtState) return;
        // Returns while another component holds the button's currAddComponent; otherwise this one
        // takes it, even if neither branch below changes anything.
        if (this.gameObject.GetComponent<Btn2d>().currAddComponent != null) return;
        this.gameObject.GetComponent<Btn2d>().currAddComponent = this;

        if (GameStates.Instance.getGameStateValue((int)actionID) == currtState) //если состояние то то - то действие выполняется
        {
            if ( InventoryManager.Instance.inHandItemInd == (int)itemForRemoveID)//если предмет активен и в руках
            {
                // The event for this state fires before the item is removed, so its listeners
                // still find the item in the inventory.
                GameStates.Instance.setGameStateValue((int)actionID, targetState, isSavedTragetState, true); //устанавливаем целевое состояние

                if (needRemoveItemAfterAction)
                {
                    InventoryManager.Instance.removeItemFromInventory((int)itemForRemoveID);//удаляем предмет
                }

                //устанавливаем дополнительное состояние
                if(needAdditionalAction) 
                    GameStates.Instance.setGameStateValue((int)actionIDAdd, targetStateAdd, isSavedTragetStateAdd, true);

            }
            else if (needTriggerStateEvent )
            {
                GameStates.Instance.setGameStateValue((int)actionID, targetStateIfNot, isSavedTragetStateIfNot, true);
            }
        }
    }
}
