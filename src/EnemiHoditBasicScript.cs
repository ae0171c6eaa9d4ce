using UnityEngine;

/// <summary>
/// Base of the enemies' walk scripts; each enemy type overrides what it does on each move.
/// </summary>
public class EnemiHoditBasicScript : MonoBehaviour
{
    void Start()
    {
        myStart();
    }

    public virtual void myStart()
    {
    }

    public virtual void setStay()
    {
    }

    public virtual void setGo()
    {
    }

    public virtual void setRun()
    {
    }

    public virtual void setStop()
    {
    }
}
