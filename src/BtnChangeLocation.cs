/*
 * Plays the configured sound when a mouse press hits this object's 2D collider, using the same UI
 * check and zero-length raycast as Btn2d.
 */
using UnityEngine;
using UnityEngine.EventSystems;

public class BtnChangeLocation : MonoBehaviour
{
    public int targetLocationInd;
	
	/// <summary>
	/// Passed as-is to SoundManager.PlaySound when the object is clicked.
	/// </summary>
	public int sound = 1;

    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        if (Input.GetMouseButtonDown(0))
        {
            if (EventSystem.current.IsPointerOverGameObject())
                return;

			
            Vector2 tapPoint = Camera.main.ScreenToWorldPoint(Input.mousePosition);
            RaycastHit2D hit = Physics2D.Raycast(tapPoint, Vector2.zero);


            if (hit.collider != null && hit.transform == gameObject.transform)
            {
                if(sound.ToString()!="none")  SoundManager.PlaySound(sound);
            }
        }
    }
}
