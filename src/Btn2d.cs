/*
 * Clickable 2D object. Each frame it checks whether a mouse press hit its own 2D collider, then
 * runs the onPressButton delegate, to which AdditionalComponentBasic subclasses subscribe, and
 * afterwards the onPressed UnityEvent. currAddComponent is cleared before every press, so the
 * first subscribed handler whose state condition matches can claim it and the rest return early.
 */
using System;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.Events;


public class Btn2d : MonoBehaviour
{
    public delegate void OnPressButton();
    [Header("дефолтная функция нажатия в LocationScrpt")]
    public UnityEvent onPressed;
    public OnPressButton onPressButton;

    /// <summary>
    /// Shared claim slot for one press. It is reset to null before handlers run and set by the
    /// handler that acts, which makes any later handler on the same press skip.
    /// </summary>
    public AdditionalComponentBasic currAddComponent;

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
        // Gives the delegate a target once Start has run. Invoking a delegate with no targets
        // throws, and the catch in Update absorbs that.
        onPressButton += new OnPressButton(testonPressButtonDelegate);
    }

    void OnDisable()
    {
        onPressButton -= new OnPressButton(testonPressButtonDelegate);
    }

    /// <summary>
    /// Joins the lines with "\n" between them and no trailing break, e.g. {"a","b"} gives "a\nb".
    /// An empty array gives an empty string.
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
        gameObject.AddComponent<ChangeState>();
    }


    public void addComponentChangeStateAddItem()
    {
        gameObject.AddComponent<ChangeStateAddItem>();
    }

    public void addComponentChangeStateUseItem()
    {
        gameObject.AddComponent<ChangeStateUseItem>();
    }


    public void addComponentChangeStateUseAddItem()
    {
        gameObject.AddComponent<ChangeStateUseAddItem>();
    }

    public void addComponentShowCanvasPanel()
    {
        gameObject.AddComponent<ShowCanvasPanel>();
    }


    public void addComponentChangeStateAddDiaryItem()
    {
        gameObject.AddComponent<ChangeStateAddDiaryItem>();
    }

    // Update is called once per frame
    void Update()
    {
        if (Input.GetMouseButtonDown(0))
        {
            // Clicks that land on UI are ignored.
            if (EventSystem.current.IsPointerOverGameObject())
                return;

            Vector2 tapPoint = Camera.main.ScreenToWorldPoint(Input.mousePosition);
            // A raycast with zero direction returns the 2D collider lying under the tap point.
            RaycastHit2D hit = Physics2D.Raycast(tapPoint, Vector2.zero);
            // Only a hit on this object's own transform counts, not a hit on a child's.
            if (hit.collider != null && hit.transform == gameObject.transform)
            {
                currAddComponent = null;

                // An exception from any subscribed handler is swallowed here, so Execute still
                // gets scheduled.
                try
                {
                    onPressButton();
                }
                catch (Exception)
                {

                }

                // Execute is run by name through Invoke with zero delay, after the additional
                // components have handled the press.
                Invoke("Execute", 0f);
            }
        }
    }
}
