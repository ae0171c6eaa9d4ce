/*
 * Unity button add-on that trades the held item for a new one when a game state holds currtState.
 * If the hero holds itemForRemoveID, it moves that state to targetState, can remove the held item
 * and set a second state, then adds itemForAddID to the inventory. With another item in hand it
 * can instead move the state to targetStateIfNot.
 */
using UnityEngine;

public class ChangeStateUseAddItem : AdditionalComponentBasic
{
    
    public GameStates.gameStates actionID;

    public int currtState;
    public int targetState;

    public Items.gameItems itemForRemoveID;
 
    public bool needRemoveItemAfterAction;

    public Items.gameItems itemForAddID;

    [Header("Установить игровое состояние, если дейсвие НЕ успешно")]
    public bool needTriggerStateEvent;
    public int  targetStateIfNot;

    [Header("Изменить дополнительное игровое состояние")]
    public bool needAdditionalAction; //Изменить дополнительное игровое состояние, если дейсвие успешно
    public GameStates.gameStates actionIDAdd;
    public int targetStateAdd;

    public bool isSavedTragetState = true;
    public bool isSavedTragetStateIfNot = true;
    public bool isSavedTragetStateAdd = true;

    public override void onPressed()
    {
        if(GameStates.Instance.getGameStateValue((int)actionID) != currtState) return;
        // Returns while another component already holds the button's currAddComponent; otherwise
        // this one claims it, even when no state ends up changing below.
        if (this.gameObject.GetComponent<Btn2d>().currAddComponent != null) return;
        this.gameObject.GetComponent<Btn2d>().currAddComponent = this;

        if (GameStates.Instance.getGameStateValue((int)actionID) == currtState) //если состояние то то - то действие выполняется
        {
            if ( InventoryManager.Instance.inHandItemInd == (int)itemForRemoveID)//если предмет активен и в руках
            {
                // The state event fires here, before the removal and addition below, so listeners
                // run while the inventory is unchanged. itemForAddID is added on every success,
                // whether or not the held item was removed.
                GameStates.Instance.setGameStateValue((int)actionID, targetState, isSavedTragetState, true); //устанавливаем целевое состояние
                if (needRemoveItemAfterAction)
                {
                    InventoryManager.Instance.removeItemFromInventory((int)itemForRemoveID);//удаляем предмет
                }

                //устанавливаем дополнительное состояние
                if(needAdditionalAction) 
                    GameStates.Instance.setGameStateValue((int)actionIDAdd, targetStateAdd, isSavedTragetStateAdd, true);
                //добавляем новый предмет
                InventoryManager.Instance.addItemToInventory((int)itemForAddID);
             
            }
            else if (needTriggerStateEvent )
            {
                GameStates.Instance.setGameStateValue((int)actionID, targetStateIfNot, isSavedTragetStateIfNot, true);
            }
        }
    }
}
