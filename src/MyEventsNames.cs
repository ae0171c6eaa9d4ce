/*
 * Event names held as public static strings. Wherever they are used as event keys, matching is by
 * the string value, not the field name. They are static fields rather than const, so any code can
 * reassign them at run time and change which listeners a name reaches.
 */
using UnityEngine;

public class MyEventsNames : UnityEngine.Object
{
    public static string PAUSE_GAME = "pauseGame";
    public static string RESUME_GAME = "resumeGame";

    public static string CONTINUE_GAME_AFTER_DEAD = "CONTINUE_GAME_AFTER_DEAD";
    public static string HERO_IS_DEAD = "HERO_IS_DEAD";


    public static string HERO_PASS_THE_DOOR = "heroPassTheDoor";


    /// <summary>
    /// Field names and values differ in form, e.g. HIDE_UP_DOWN holds "HideUpDown". Code should
    /// pass the field itself rather than retyping its name as a string.
    /// </summary>
    public static string HIDE_UP_DOWN = "HideUpDown";
    public static string SHOW_UP= "ShowUp";
    public static string SHOW_DOWN = "ShowDown";
    public static string UP_DOWN_PRESSED = "UPDownPressed";


    public static string LANGUAGE_CHANGED = "langChanged";

    public static string CALL_ENEMIE_TYIGGER_ENTER = "callEnemieTriggerEnter";

    //INTERNAL PURCHASE EVENTS
    public static string PURCHASE_LOADED = "purchaseDetailLoaded";
    public static string PURCHASE_COMPLETE_ZONE1 = "PURCHASE_COMPLETE_ZONE2";

    public static string PURCHASE_COMPLETE_ENEMIE1 = "PURCHASE_COMPLETE_ENEMIE1";
    public static string PURCHASE_COMPLETE_ENEMIE2 = "PURCHASE_COMPLETE_ENEMIE2";
    public static string PURCHASE_COMPLETE_ENEMIE3 = "PURCHASE_COMPLETE_ENEMIE3";

    public static string PURCHASE_COMPLETE_ENEMIE4 = "PURCHASE_COMPLETE_ENEMIE4";

    public static string PURCHASE_COMPLETE_ENEMIE5 = "PURCHASE_COMPLETE_ENEMIE5";

    //ENEMIE
    public static string ENEMIE_START_INSTANTIATE = "ENEMIE_START_INSTANTIATE";
    public static string ENEMIE_FINISH_INSTANTIATE = "ENEMIE_FINISH_INSTANTIATE";
    


    //For NavMesh 
    public static string NAVMESH_CHANGED = "NAVMESH_CHANGED";
}
