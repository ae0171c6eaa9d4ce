using UnityEngine;

public class ArrowHitEnemie : MonoBehaviour {

    public GameObject mainParent;

	// Use this for initialization
	void Start () {
		
	}

    /// <summary>
    /// The enemy script sits on mainParent, not on this object.
    /// </summary>
    public void hitToMe()
    {
        mainParent.GetComponent<EnemieScript>().hitArrowToEnemie();
    }

    // Update is called once per frame
    void Update () {
		
	}
}
