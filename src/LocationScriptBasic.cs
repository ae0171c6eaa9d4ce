using UnityEngine;
using UnityEngine.EventSystems;

/// <summary>
/// The location: hands the player's taps on to the objects listening under their names, switches
/// the main camera for the hints and works the ballista.
/// </summary>
public class LocationScriptBasic : MonoBehaviour
{
    public static LocationScriptBasic Instance;

    public Camera mainCamera;
    public GameObject balistaGO;//the arrow flies along its forward
    public MenuGetArrowScript getArrowMenu;

    void Awake()
    {
        if (!Instance)
            Instance = this;
        else
            return;
    }

    void Update()
    {
        if (Input.GetMouseButtonDown(0))
        {
            // Taps over UI don't reach the location.
            if (EventSystem.current.IsPointerOverGameObject())
                return;

            Ray ray = Camera.main.ScreenPointToRay(Input.mousePosition);
            RaycastHit hit;
            if (Physics.Raycast(ray, out hit))
            {
                // Btn3d and the other tappable objects listen under their object's name.
                EventManager.TriggerEvent(hit.transform.name);
            }
        }
    }

    public void hideMainCamera()
    {
        mainCamera.enabled = false;
    }

    public void showMainCamera()
    {
        mainCamera.enabled = true;
    }

    #region balista

    /// <summary>
    /// An empty ballista takes one arrow from the account.
    /// </summary>
    public void balistaReload()
    {
        if (GameStates.Instance.getGameStateValue((int)GameStates.gameStates.balistatState) == 1 && PlayFabManager.Instance.arrowCount > 0)
        {
            InventoryManager.Instance.removeItemFromInventory((int)Items.gameItems.arrow);
            GameStates.Instance.setGameStateValue((int)GameStates.gameStates.balistatState, 2);
        }
    }

    public void balistaFire()
    {
        if (GameStates.Instance.getGameStateValue((int)GameStates.gameStates.balistatState) == 2)
        {
            GameStates.Instance.setGameStateValue((int)GameStates.gameStates.balistatState, 1);

            RaycastHit hit;
            if (Physics.Raycast(balistaGO.transform.position, balistaGO.transform.forward, out hit))
            {
                ArrowHitEnemie arrowHit = hit.transform.GetComponent<ArrowHitEnemie>();
                if (arrowHit)
                {
                    arrowHit.hitToMe();
                }
            }
        }
    }

    public void balistaAddArrow()
    {
        getArrowMenu.show();
    }

    public void balistaBack()
    {
        showMainCamera();
    }

    #endregion
}
