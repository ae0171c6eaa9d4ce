/*
 * Info panel: show and hide set the animator's intPar to 1 and 2, and hideGdprBtn deactivates
 * gdprContGO.
 */
using UnityEngine;

public class MenuInfoScript : MonoBehaviour
{
    Animator animator;

    public GameObject gdprContGO;

    void Start()
    {
        animator = gameObject.GetComponent<Animator>();
    }

    //triggered
    public void show()
    {
        animator.SetInteger("intPar", 1);
    }

    //triggered
    public void hide()
    {
        animator.SetInteger("intPar", 2);
    }

    public void hideGdprBtn() //triggered
    {
        gdprContGO.SetActive(false);
    }
}
