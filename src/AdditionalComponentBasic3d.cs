/*
 * Same press-handler base as the 2D one, but bound to a Btn3d. Btn3d copies its own actionID into
 * each subclass it adds through its addComponent methods.
 */
using UnityEngine;

public class AdditionalComponentBasic3d : MonoBehaviour
{

    /// <summary>
    /// The game state this handler reads and changes. Btn3d's addComponent methods copy their
    /// actionID here when they add the component.
    /// </summary>
    public GameStates.gameStates actionID;

    public virtual void onPressed()
    {

    }
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        
    }

    public virtual void myOnEnable()
    {

    }
    public virtual void myOnDisable()
    {
    }

    private void OnEnable()
    {
        myOnEnable();
        gameObject.GetComponent<Btn3d>().onPressButton += new Btn3d.OnPressButton(onPressed);
    }
    void OnDisable()
    {
        myOnDisable();
        gameObject.GetComponent<Btn3d>().onPressButton -= new Btn3d.OnPressButton(onPressed);
    }
}
