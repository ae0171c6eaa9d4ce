using UnityEngine;

public class MoveCameraToPoint : MonoBehaviour
{
    public int pointIndToMove;
    // Start is called before the first frame update
    void Start()
    {
        // Removes itself at start; the field only serves as edit-time data.
        Destroy(gameObject);
    }
}
