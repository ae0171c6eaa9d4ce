/*
 * Btn2d handler that opens a popup instead of changing state on the press itself. On a state match
 * it claims the press and instantiates panelPrefab under MenuMain's location container, or
 * reactivates the panel made earlier. The state moves to targetState, along with the hint and the
 * optional second state, only when the panel's CanvasGameCompleteDelegateFunc calls panelComplete.
 * hasDelegate keeps that subscription single across enable and disable.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;

public class ShowCanvasPanel : AdditionalComponentBasic
{

    public GameStates.gameStates actionID;
    public int currtState=0;
    public int targetState=1;

    public bool isSavedTragetState = true;
    public HintManager.ActionEnum actionComplete = HintManager.ActionEnum.none;

    public GameObject panelPrefab;


    [Space]
    [Header("Изменить дополнительное игровое состояние, если дейсвие успешно")]
    public bool needAdditionalAction = false;
    public GameStates.gameStates actionIDAdd;
    public int targetStateAdd;
    public bool isSavedTragetStateAdd = true;

    /// <summary>
    /// Created on the first successful press and reused afterwards.
    /// </summary>
    GameObject panelGO;
    /// <summary>
    /// True while panelComplete is subscribed on panelGO's CanvasPanelBasic.
    /// </summary>
    bool hasDelegate = false;

    bool isCurrPoint = false;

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
            // Unity's bool test on the object is false once it has been destroyed, so a destroyed
            // panel gets instantiated again.
            if (!panelGO)
            {
                panelGO = Instantiate(panelPrefab, MenuMain.Instance.LocationPanelCanvasContainer.transform);
                panelGO.GetComponent<CanvasPanelBasic>().CanvasGameCompleteDelegateFunc += new CanvasPanelBasic.CanvasGameComplete(panelComplete);
                hasDelegate = true;
            }
            else
            {
                panelGO.SetActive(true);
            }
        }
    }

    void panelComplete()
    {
		// Runs when the panel reports completion and sets the state without checking currtState.
		GameStates.Instance.setGameStateValue((int)actionID, targetState, isSavedTragetState);

        HintManager.Instance.completeAction((int)actionComplete);
        if (needAdditionalAction)
            GameStates.Instance.setGameStateValue((int)actionIDAdd, targetStateAdd, isSavedTragetStateAdd);
    }


    public override void myOnEnable()
    {


        // Resubscribes only when a panel already exists and its subscription was dropped in
        // myOnDisable.
        if (panelGO && !hasDelegate)
        {
            panelGO.GetComponent<CanvasPanelBasic>().CanvasGameCompleteDelegateFunc += new CanvasPanelBasic.CanvasGameComplete(panelComplete);
            hasDelegate = true;
        }

    }

    public override void myOnDisable()
    {


        if (panelGO && hasDelegate)
        {
            panelGO.GetComponent<CanvasPanelBasic>().CanvasGameCompleteDelegateFunc -= new CanvasPanelBasic.CanvasGameComplete(panelComplete);
            hasDelegate = false;
        }
    }



/* пример как можно создатьпопап, передать в него инофрмацию, у него проверить все ли ок,
 если ок то установить состояие и вызвать изменение состояния*/
}
