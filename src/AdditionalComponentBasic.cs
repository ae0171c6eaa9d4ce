/*
 * Base for press handlers that sit beside a Btn2d. While enabled, the overridable onPressed is
 * subscribed to that button's onPressButton delegate, and myOnEnable and myOnDisable let
 * subclasses add their own enable and disable work.
 */
using UnityEngine;

public class AdditionalComponentBasic : MonoBehaviour
{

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
        gameObject.GetComponent<Btn2d>().onPressButton += new Btn2d.OnPressButton(onPressed);
    }
    void OnDisable()
    {
        myOnDisable();
        // Removing with a new delegate instance still works because delegate equality compares
        // target and method, so the earlier subscription goes away.
        gameObject.GetComponent<Btn2d>().onPressButton -= new Btn2d.OnPressButton(onPressed);
    }
}
