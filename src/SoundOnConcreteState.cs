/*
 * Plays a sound when EventManager fires the event named after this object, but only if the current
 * value of the actionID state appears in statesAr.
 */
using UnityEngine;

[AddComponentMenu("myButton/SoundOnConcreteState")]
[RequireComponent(typeof(BoxCollider))]

public class SoundOnConcreteState : BasicSkinComponent
{

    public GameStates.gameStates actionID;

    /// <summary>
    /// The accepted state values. If the array is empty, the sound never plays.
    /// </summary>
    public int[] statesAr;
    [HideInInspector]
    public string gameStateCommentText;
    
    public int sound = 1;
    
    // Start is called before the first frame update

    void Start()
    {
    }

    private void OnEnable()
    {
        EventManager.StartListening(gameObject.transform.name, touchMeAction);
    }
    void OnDisable()
    {
        EventManager.StopListening(gameObject.transform.name, touchMeAction);
    }

    /// <summary>
    /// Puts "\n" only between entries, so a single entry is stored unchanged.
    /// </summary>
    public void setGameStateCommentText(string[] _sAr)
    {
        gameStateCommentText = string.Empty;
        for (int i = 0; i < _sAr.Length; i++)
        {
            gameStateCommentText = gameStateCommentText + _sAr[i];
            if (i != (_sAr.Length - 1))
            {
                gameStateCommentText = gameStateCommentText + "\n";
            }
        }
    }

    public void touchMeAction(string _s, bool isHeroMadeEvent = true) {
        // The state is read again for each entry, and the break means the sound plays at most once
        // even if a value is listed twice.
        for (int i = 0; i < statesAr.Length; i++)
        {
            if (statesAr[i] == getState(actionID)) 
            {
                SoundManager.PlaySound(sound);
                break;
            }
        }

    }
}
