// Stand-in for the on-screen joystick asset (FixedJoystick): shown, hidden and placed; it reads no
// touches.
using UnityEngine;

public class FixedJoystick : MonoBehaviour
{
    public void activate()
    {
        gameObject.SetActive(true);
    }

    public void deactivate()
    {
        gameObject.SetActive(false);
    }

    public void setStickPos(Vector3 pos)
    {
        transform.localPosition = pos;
    }
}
