/*
 * Btn3d version of the popup handler. A press while the state equals currtState claims the press
 * and shows panelPrefab, which is created once under MenuMain's location container and reactivated
 * afterwards. The state, the hint and the optional second state change only when the panel calls
 * panelComplete.
 */
using UnityEngine;

public class ShowCanvasPanel3d : AdditionalComponentBasic3d
{

    public int currtState = 0;
    /// <summary>
    /// Has no initialiser, so unless it is set in the Inspector, completion writes 0.
    /// </summary>
    public int targetState;

    public GameObject panelPrefab;


    [Space]
    [Header("Изменить дополнительное игровое состояние, если дейсвие успешно")]
    public bool needAdditionalAction = false;
    public GameStates.gameStates actionIDAdd;
    public int targetStateAdd;

    GameObject panelGO;
    /// <summary>
    /// Guards against subscribing panelComplete twice. It is set when the subscription is made and
    /// cleared when myOnDisable removes it.
    /// </summary>
    bool hasDelegate = false;

    bool isCurrPoint = false;

    public bool isSavedTragetState = true;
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
        gameObject.GetComponent<Btn3d>().currAddComponent = this;


        if (GameStates.Instance.getGameStateValue((int)actionID) == currtState)
        {
            if (!panelGO)
            {
                panelGO = Instantiate(panelPrefab, MenuMain.Instance.LocationPanelCanvasContainer.transform);
                panelGO.GetComponent<CanvasPanelBasic>().CanvasGameCompleteDelegateFunc += new CanvasPanelBasic.CanvasGameComplete(panelComplete);
                hasDelegate = true;
            }
            else
            {
                // A panel that was shown before is reactivated; the existing instance and its
                // panelComplete subscription are reused.
                panelGO.SetActive(true);
            }
        }
    }

    /// <summary>
    /// Called through the panel's completion delegate. actionID is the base-class field that
    /// Btn3d.addComponentShowCanvasPanel fills in.
    /// </summary>
    void panelComplete()
    {
        GameStates.Instance.setGameStateValue((int)actionID, targetState, isSavedTragetState);

        HintManager.Instance.completeAction((int)actionComplete);
        if (needAdditionalAction)
            GameStates.Instance.setGameStateValue((int)actionIDAdd, targetStateAdd, isSavedTragetStateAdd);
    }


    public override void myOnEnable()
    {
        // Only a panel created by an earlier press gets resubscribed; before the first press there
        // is nothing to attach to.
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
}
