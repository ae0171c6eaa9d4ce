/*
 * Displays one inventory cell: it toggles between two visual states, shows a stack count, and
 * reports pointer-down presses to InventoryManager with the cell's ind.
 */
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

public class cellScript : MonoBehaviour
{
    public GameObject activeState;
    public GameObject notActiveState;
    public GameObject amountTextGO;

    /// <summary>
    /// Index sent to InventoryManager.itemPrecced when the cell is pressed.
    /// </summary>
    public int ind;

    // 1 - номер ячейки не заполнен
    // 2 - номер ячейки заполнен
    public void setState(int _state)
    {
        // Only state 1 shows activeState; any other value, not just 2, shows notActiveState.
        if (_state == 1)
        {
            activeState.SetActive(true);
            notActiveState.SetActive(false);
        }
        else
        {
            activeState.SetActive(false);
            notActiveState.SetActive(true);
        }
    }

    // Start is called before the first frame update
    void Start()
    {
        // The pointer-down listener is added at runtime, so presses register only after Start has
        // run.
        EventTrigger trigger = gameObject.AddComponent<EventTrigger>();
        var pointerDown = new EventTrigger.Entry();
        pointerDown.eventID = EventTriggerType.PointerDown;
        pointerDown.callback.AddListener((data) => { OnPointerDownDelegate((PointerEventData)data); });
        trigger.triggers.Add(pointerDown);
    }

    public void OnPointerDownDelegate(PointerEventData data)
    {
        InventoryManager.Instance.itemPrecced(ind);
        SoundManager.PlaySound(77);
    }

    // количество вещей
    public void setAmount(int amount)
    {
        // Counts below 2 hide the label, so a single item shows no number; 2 to 99 show as they
        // are, and 100 or more, e.g. 150, show 99+.
        if (amount< 2)
        {
            amountTextGO.SetActive(false);
        }
        else
        {            
            amountTextGO.SetActive(true);

            if (amount <100)
            {
                amountTextGO.GetComponent<Text>().text = amount.ToString();
            }
            else
            {
                amountTextGO.GetComponent<Text>().text = "99+";
            }
        }
    }

    void Update()
    {
    }
}
