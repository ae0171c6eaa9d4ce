using UnityEngine;

/// <summary>
/// Opens a mini-game panel while actionID equals currtState; the state only advances to targetState
/// when the panel reports completion, not on the press.
/// </summary>
public class ShowCanvasPanel : AdditionalComponentBasic {

    public GameStates.gameStates actionID;
    
    public int currtState;
    public int targetState;

    private GameObject panelGO;

    private bool hasDelegate = false;

    public GameObject panelPrefab;
    

    [Space]
    [Header("Изменить дополнительное игровое состояние, если дейсвие успешно")]
    public bool needAdditionalAction;
    public GameStates.gameStates actionIDAdd;
    public int targetStateAdd;

    public bool isSavedTragetState = true;
    public bool isSavedTragetStateAdd = true;

    public override void onPressed()
    {
        if (GameStates.Instance.getGameStateValue((int)actionID) != currtState) return;
        if (this.gameObject.GetComponent<Btn2d>().currAddComponent != null) return;
        this.gameObject.GetComponent<Btn2d>().currAddComponent = this;

        if (GameStates.Instance.getGameStateValue((int)actionID) == currtState) //если состояние то то - то действие выполняется
        {
            // The panel is instantiated once and then only re-activated, so its progress survives
            // closing and reopening it.
            if (!panelGO)
            {
                panelGO = Instantiate(panelPrefab, MenuMain.Instance.LocationPanelCanvasContainer.transform) as GameObject;
                // The panel prefab must carry PanelPyatnashkiScript, otherwise GetComponent
                // returns null and this line throws.
                panelGO.GetComponent<PanelPyatnashkiScript>().CanvasGameCompleteDelegateFunc +=panelComplete;

                // hasDelegate tracks the subscription so enable/disable never add panelComplete
                // twice or remove it when absent.
                hasDelegate = true;
            }
            else panelGO.SetActive(true);
        }
    }

    private void panelComplete()
    {
        GameStates.Instance.setGameStateValue((int)actionID, targetState, isSavedTragetState, true); //устанавливаем целевое состояние
        //устанавливаем дополнительное состояние
        if(needAdditionalAction) 
            GameStates.Instance.setGameStateValue((int)actionIDAdd, targetStateAdd, isSavedTragetStateAdd, true);
    }

    /// <summary>
    /// Re-subscribes after a disable so a panel kept alive still reports completion to this
    /// component.
    /// </summary>
    public override void myOnEnable()
    {
        if(panelGO && !hasDelegate)
        {
            panelGO.GetComponent<PanelPyatnashkiScript>().CanvasGameCompleteDelegateFunc += panelComplete;
            hasDelegate = true;
        }
    }

    /// <summary>
    /// Unsubscribes while disabled so completing the panel then does not change game states.
    /// </summary>
    public override void myOnDisable()
    {
        if(panelGO && hasDelegate)
        {
            panelGO.GetComponent<PanelPyatnashkiScript>().CanvasGameCompleteDelegateFunc -= panelComplete;
            hasDelegate = false;
        }
    }
}
