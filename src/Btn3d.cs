/*
 * Press target driven by EventManager rather than by its own raycast. While enabled it listens
 * under its object's name, and touchMeAction clears currAddComponent, runs the onPressButton
 * delegate that AdditionalComponentBasic3d subclasses subscribe to, then fires the onPressed
 * UnityEvent. The addComponent methods attach those handlers and copy this button's actionID into
 * them.
 */
using System;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.Events;
using UnityEngine.UI;


[AddComponentMenu("myButton/Btn3d")]
[RequireComponent(typeof(BoxCollider))]
public class Btn3d : MonoBehaviour
{
    public delegate void OnPressButton();
    [Header("дефолтная функция нажатия в LocationScrpt")]
    public UnityEvent onPressed;
    public OnPressButton onPressButton;

    /// <summary>
    /// The event name this button is registered under. It is kept so that OnDisable and renames
    /// remove exactly the listener that was added.
    /// </summary>
    string objNameToListeningPress;

    public AdditionalComponentBasic3d currAddComponent;

    [Space]
    public GameStates.gameStates actionID;

    [HideInInspector]
    public string gameStateCommentText;


    void Execute()
    {
        onPressed.Invoke();
    } 

    void testonPressButtonDelegate()
    {

    }
    void Start()
    {
        onPressButton += new OnPressButton(testonPressButtonDelegate);
    }

    private void OnEnable()
    {
        // The name is captured when the object is enabled, so a later rename has to go through
        // changeobjNameToListeningPress to keep the registration in step.
        objNameToListeningPress = gameObject.transform.name;

        EventManager.StartListening(objNameToListeningPress, touchMeAction);
    }
    void OnDisable()
    {
        onPressButton -= new OnPressButton(testonPressButtonDelegate);
        EventManager.StopListening(objNameToListeningPress, touchMeAction);
    }

    public void changeobjNameToListeningPress(string newName)
    {
        // Unregister under the old name before changing it; otherwise the old listener would stay
        // attached to the previous event name.
        EventManager.StopListening(objNameToListeningPress, touchMeAction);
        objNameToListeningPress = newName;
        // The GameObject is renamed as well, so the object name and the listened event name stay
        // the same.
        gameObject.name = objNameToListeningPress;
        EventManager.StartListening(objNameToListeningPress, touchMeAction);
    }

    /// <summary>
    /// Puts "\n" only between entries, e.g. {"x","y","z"} gives "x\ny\nz".
    /// </summary>
    public void setGameStateCommentText(string[] _sAr)
    {
        gameStateCommentText = string.Empty;
        for (int i = 0;i<_sAr.Length;i++)
        {
            gameStateCommentText = gameStateCommentText + _sAr[i];
            if(i!= (_sAr.Length-1))
            {
                gameStateCommentText = gameStateCommentText + "\n";
            }
        }
    }


    public void addComponentChangeSate()
    {
        // The new handler receives this button's actionID, so it watches the same game state
        // unless changed afterwards.
        gameObject.AddComponent<ChangeState3d>().actionID = actionID;
    }


    public void addComponentChangeStateAddItem()
    {
        gameObject.AddComponent<ChangeStateAddItem3d>().actionID = actionID;
    }

    public void addComponentChangeStateUseItem()
    {
        gameObject.AddComponent<ChangeStateUseItem3d>().actionID = actionID;
    }


    public void addComponentChangeStateUseAddItem()
    {
        gameObject.AddComponent<ChangeStateUseAddItem3d>().actionID = actionID;
    }

    public void addComponentShowCanvasPanel()
    {
        gameObject.AddComponent<ShowCanvasPanel3d>().actionID = actionID;
    }


    public void addComponentChangeStateAddDiaryItem()
    {
        gameObject.AddComponent<ChangeStateAddDiaryItem3d>().actionID = actionID;
    }

    /// <summary>
    /// Listener called by EventManager. _s is the triggering event name and isHeroMadeEvent its
    /// flag; neither is read here.
    /// </summary>
    public void touchMeAction(string _s, bool isHeroMadeEvent = true)
    {
       // Reset the claim so that one handler can take this press.
       currAddComponent = null;

       try
       {
            // An exception from any handler, including the one thrown when no handler is attached,
            // is swallowed so Execute still runs.
            onPressButton();
       }
       catch(Exception)
        {

        }

        Invoke("Execute",0f);
    }
}
