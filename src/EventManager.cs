/*
 * Event hub keyed by name. StartListening creates a MyStringEvent for a new name or adds to the
 * existing one, TriggerEvent invokes the listeners registered under a name with that name and a
 * hero flag, and StopListening removes one listener. The scene needs an active EventManager, which
 * the instance property finds lazily and initialises on first lookup.
 */
using UnityEngine;
using UnityEngine.Events;
using System.Collections.Generic;

public class MyStringEvent : UnityEvent<string, bool>
{
	 
}

public class EventManager : MonoBehaviour
{
    /// <summary>
    /// Maps an exact event name to its listeners. An entry stays in the map after its last listener
    /// is removed.
    /// </summary>
    private Dictionary<string, MyStringEvent> eventDictionary;

    private static EventManager eventManager;

    public static EventManager instance
    {
        get
        {
            if (!eventManager)
            {
                // The scene is searched only while no live reference is cached; later calls reuse
                // the reference until Unity destroys the object.
                eventManager = FindObjectOfType (typeof (EventManager)) as EventManager;

                if (!eventManager)
                {
                    Debug.LogError ("There needs to be one active EventManger script on a GameObject in your scene.");
                }
                else
                {
                    eventManager.Init (); 
                }
            }
           
            

            return eventManager;
        }
    }

    void Init ()
    {
        if (eventDictionary == null)
        {
            eventDictionary = new Dictionary<string, MyStringEvent>();
        }
    }

    public static void StartListening (string eventName, UnityAction<string, bool> listener)
    {
        MyStringEvent thisEvent = null;
        if (instance.eventDictionary.TryGetValue(eventName, out thisEvent))
        {
            thisEvent.AddListener (listener);
        }
        else
        {
            thisEvent = new MyStringEvent ();
            thisEvent.AddListener (listener);
            instance.eventDictionary.Add (eventName, thisEvent);
        }
       
    }

    public static void StopListening (string eventName, UnityAction<string, bool> listener)
    {
        // Returns early when no manager has been looked up yet or the cached one is destroyed, so
        // unsubscribing never starts a scene search.
        if (eventManager == null) return;
        MyStringEvent thisEvent = null;
        if (instance.eventDictionary.TryGetValue(eventName, out thisEvent))
        {
            thisEvent.RemoveListener (listener);
        }
    }


    public static void TriggerEvent (string eventName, bool isHeroMadeEvent = true)
    {
        MyStringEvent thisEvent = null;
        // A name with no registered listeners is ignored.
        if (instance.eventDictionary.TryGetValue(eventName, out thisEvent))
        {
            thisEvent.Invoke (eventName, isHeroMadeEvent);
        }
    }

    
}
