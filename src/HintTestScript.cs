using UnityEngine;

public class HintTestScript : MonoBehaviour
{
    public string[] childName;
    public Vector3[] childPos;
    public Quaternion[] childRot;

    // Start is called before the first frame update
    void Start()
    {
        // Removes itself at start, so the fields only exist as edit-time data.
        Destroy(gameObject);
    }
}
