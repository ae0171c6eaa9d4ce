/*
 * Debounced button driven by EventManager under its object's name. An accepted press sets the
 * Animator "state" to 1, fires onPressed and plays a sound. A coroutine then reopens the button
 * and resets "state" to 0 after 0.25 seconds.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class BtnStepScript : MonoBehaviour
{
    [Header("функция, которую вызовет нажатие")]
    public UnityEngine.Events.UnityEvent onPressed;
    /// <summary>
    /// False from an accepted press until mayPressToTrue finishes; any press in that window is
    /// dropped.
    /// </summary>
    bool mayPress = true;
    private void OnEnable()
    {
        string objNameToListeningPress = gameObject.transform.name;
        EventManager.StartListening(objNameToListeningPress, touchMeAction);
    }
    void OnDisable()
    {
        string objNameToListeningPress = gameObject.transform.name;
        EventManager.StopListening(objNameToListeningPress, touchMeAction);
        // Disabling stops mayPressToTrue, so the button is released here.
        mayPress = true;
        GetComponent<Animator>().SetInteger("state", 0);
    }

    public void touchMeAction(string _s, bool isHeroMadeEvent = true) {

        if(mayPress)
        {
            mayPress = false;
            GetComponent<Animator>().SetInteger("state", 1);
            onPressed.Invoke();
            SoundManager.PlaySound(24);
            StartCoroutine(mayPressToTrue());
        }
    }

    IEnumerator mayPressToTrue()
    {
        yield return new WaitForSeconds(0.25F);
        mayPress = true;
        GetComponent<Animator>().SetInteger("state", 0);
    }
}
