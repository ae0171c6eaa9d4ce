/*
 * Animates this object's transform toward relative targets: rotation is in world space, position
 * in local space, and each has its own start time and speed and advances in Update. Callers start
 * a motion with rotateTo or moveTo. The offsets are added to the current pose, or to the pending
 * target when a motion of that kind is already running. On arrival the value snaps to its target
 * and CallEndAction fires, once for a finished rotation and once for a finished move.
 */
using UnityEngine;

public class AllRotateMove : MonoBehaviour
{
    public delegate void EndAction();
    /// <summary>
    /// Raised when either motion ends, so a subscriber can't tell which of the two finished.
    /// </summary>
    public event EndAction CallEndAction;



    private Quaternion targetRotation;
    private Vector3 targetPosition;

    private float startTimePos;
    private Vector3 startPosition;

    private float startTimeRot;
    private Quaternion startRotation;

    private bool needRotate;
    private bool needMove;

    float speedRotate = 600;
    float speedMove = 10;


    void Start()
    {
        targetRotation = gameObject.transform.rotation;
        targetPosition = gameObject.transform.position;
    }

    public void rotateTo(float _x, float _y, float _z, float _speed = 30)
    {
        startTimeRot = Time.realtimeSinceStartup;

     
        // When a rotation is already running, it restarts from its old target and the new target
        // is taken from there.
        if (needRotate)
        {
            startRotation = targetRotation;
        }
        else
        {
            startRotation = transform.rotation;
        }


        targetRotation = Quaternion.Euler(startRotation.eulerAngles.x + _x,
            startRotation.eulerAngles.y + _y,
            startRotation.eulerAngles.z + _z);

        speedRotate = _speed;
        needRotate = true;
    }

    public void moveTo(float _x, float _y, float _z, float _speed = 10)
    {
        startTimePos = Time.realtimeSinceStartup;
        

        if (needMove)
        {
            startPosition = targetPosition;
        }
        else
        {
            startPosition = transform.localPosition;
        }

        targetPosition = new Vector3(startPosition.x + _x,
            startPosition.y + _y,
            startPosition.z + _z);


        speedMove = _speed;
        needMove = true;

    }



    void Update()
    {

        if (needRotate)
        {
            // The allowed angle grows linearly with real time, so speed is in degrees per second:
            // rotateTo(0, 90, 0, 30) reaches its target after 90 / 30 = 3 s. Real time is not
            // scaled by Time.timeScale.
            float maxDegreesDelta = (Time.realtimeSinceStartup - startTimeRot) * speedRotate;

            transform.rotation = Quaternion.RotateTowards(startRotation, targetRotation, maxDegreesDelta);


            if (Quaternion.Angle(transform.rotation, targetRotation) < 0.1f)
            {
                if (CallEndAction != null)
                {
                    CallEndAction();
                }

                needRotate = false;
                transform.rotation = targetRotation;
            }
        }


        if (needMove)
        {
            // The Lerp fraction is elapsed time times speed, so the duration doesn't depend on
            // distance: at speed 10 any move ends after 0.1 s, because Lerp clamps the fraction at
            // 1.
            transform.localPosition = Vector3.Lerp(startPosition, targetPosition, (Time.realtimeSinceStartup - startTimePos) * speedMove);

         
            if (Vector3.Distance(transform.localPosition, targetPosition) < 0.1f)
            {
                if (CallEndAction != null)
                {
                    CallEndAction();
                }

                needMove = false;
                transform.localPosition = targetPosition;
            }
        }


    }

}
