using UnityEngine;

/// <summary>
/// Base of the puzzle panels opened by ShowCanvasPanel and ShowCanvasPanel3d; the up/down and hint
/// buttons are hidden while a panel is shown.
/// </summary>
public class CanvasPanelBasic : MonoBehaviour
{
    public delegate void CanvasGameComplete();
    public CanvasGameComplete CanvasGameCompleteDelegateFunc;

    void OnEnable()
    {
        InventoryManager.Instance.hideUpDownOnShowCanvasPanel();
    }

    void OnDisable()
    {
        InventoryManager.Instance.showUpDownOnShowCanvasPanel();
    }

    /// <summary>
    /// Called by the puzzle when it is solved.
    /// </summary>
    public void gameComplete()
    {
        if (CanvasGameCompleteDelegateFunc != null)
        {
            CanvasGameCompleteDelegateFunc();
        }
        closePanel();
    }

    //triggered
    public void closePanel()
    {
        gameObject.SetActive(false);
    }

    /// <summary>
    /// Removes every panel opened in the location, on the way back to the menu.
    /// </summary>
    public static void fastDestroy()
    {
        foreach (Transform child in MenuMain.Instance.LocationPanelCanvasContainer.transform)
        {
            Destroy(child.gameObject);
        }
    }
}
