/*
 * Spins three objects about their z axes while started, each by its own per-frame step, and leaves
 * them where they are when stopped.
 */
using UnityEngine;

public class LoadingAnimScript : MonoBehaviour
{
    public GameObject rObjGO1;
    public GameObject rObjGO2;
    public GameObject rObjGO3;

    public float speed1;
    public float speed2;
    public float speed3;

    private bool isRotate;

    private void Start()
    {

    }

    public void startRotate()
    {
        isRotate = true;
    }

    public void stopRotate()
    {
        isRotate = false;
    }


    private void Update()
    {
        if (isRotate)
        {
            // Steps are degrees per frame, so the spin follows the frame rate: speed1 = 2 at 60
            // frames per second turns about 120 degrees per second. Each rebuild keeps the x and y
            // Euler angles.
            Vector3 rot = new Vector3(rObjGO1.transform.rotation.eulerAngles.x,
                rObjGO1.transform.rotation.eulerAngles.y,
                rObjGO1.transform.rotation.eulerAngles.z + speed1);
            Vector3 rot2 = new Vector3(rObjGO2.transform.rotation.eulerAngles.x,
                rObjGO2.transform.rotation.eulerAngles.y,
                rObjGO2.transform.rotation.eulerAngles.z + speed2);
            Vector3 rot3 = new Vector3(rObjGO3.transform.rotation.eulerAngles.x,
                rObjGO3.transform.rotation.eulerAngles.y,
                rObjGO3.transform.rotation.eulerAngles.z + speed3);

            rObjGO1.transform.rotation = Quaternion.Euler(rot);
            rObjGO2.transform.rotation = Quaternion.Euler(rot2);
            rObjGO3.transform.rotation = Quaternion.Euler(rot3);
        }
    }
}
