/*
 * Keeps the chosen language and the daily-prize day in PlayerPrefs, and moves between the menu and
 * a save slot's zone. Starting or deleting a slot first clears that slot in GameStates,
 * HintManager and InventoryManager. Starting or continuing then initialises those three on the
 * slot, hides the menu and loads the zone scene additively, and backFromZone reverses the menu and
 * scene steps. The zone scene's name is worked out from the current save slot's zoneInd each time
 * it is needed.
 */
using System;
using System.Collections;
using UnityEngine;
using UnityEngine.SceneManagement;

/// <summary>
/// Main menu: starts, continues and deletes the save slots, keeps the language and opens the
/// stores; it also offers the daily prize.
/// </summary>
public class MenuMain : MonoBehaviour
{
    public static MenuMain Instance;

    public GameObject LocationPanelCanvasContainer;//puzzle panels of the location spawn here
    public GameObject menuPanelGO;

    public MenuDailyPrizeScript dailyPrizeMenu;
    public int dailyPrizeCount = 50;
    public MenuGetHintsScript getHintsMenu;
    public MenuGetCoinsScript getCoinsMenu;

    const string CURR_LANG = "menuMainCurrLang";
    const string DAILY_PRIZE_DAY = "menuMainDailyPrizeDay";

    int currLang;

    void Awake()
    {
        if (!Instance)
            Instance = this;
        else
            return;

        // A language that was never saved reads as index 0.
        currLang = PlayerPrefs.GetInt(CURR_LANG, 0);
    }

    IEnumerator Start()
    {
        // The prize is offered on the first start of each day, a frame later: its panel takes its
        // animator in its own Start.
        yield return null;
        string today = DateTime.Today.ToString("yyyy-MM-dd");
        // The prize is offered when the stored day differs from today, and also when no day was
        // stored at all.
        if (PlayerPrefs.GetString(DAILY_PRIZE_DAY) != today)
        {
            // The day is saved before the panel shows, so the prize is offered once per day
            // whatever the player then does.
            PlayerPrefs.SetString(DAILY_PRIZE_DAY, today);
            PlayerPrefs.Save();
            dailyPrizeMenu.show(dailyPrizeCount);
        }
    }

    public int getCurrLang()
    {
        return currLang;
    }

    public void setLang(int lang)
    {
        currLang = lang;
        PlayerPrefs.SetInt(CURR_LANG, currLang);
        PlayerPrefs.Save();
        EventManager.TriggerEvent(MyEventsNames.LANGUAGE_CHANGED, false);
    }

    //triggered
    public void newGamePressed(int slotInd, int enemieType, int difficulty)
    {
        clearSlot(slotInd);

        SaveSlotState ss = new SaveSlotState();
        ss.isEmpty = (int)GameSettings.GameStateIsEmpty.notEmpty;
        ss.zoneInd = (int)GameSettings.GameStateZoneInd.zone1;
        ss.enemieType = enemieType;
        ss.difficulty = difficulty;
        GameSettings.Instance.userBeginGameInNewSlot(slotInd, ss);

        loadSlot(slotInd);
    }

    //triggered
    public void continuePressed(int slotInd)
    {
        // zoneSceneName reads the current save slot, so the slot must be set before loadSlot.
        GameSettings.Instance.setCurrSlotInd(slotInd);
        loadSlot(slotInd);
    }

    //triggered
    public void deleteSlotPressed(int slotInd)
    {
        clearSlot(slotInd);
        GameSettings.Instance.deleteSlot(slotInd);
    }

    void clearSlot(int slotInd)
    {
        GameStates.Instance.deleteSlot(slotInd);
        HintManager.Instance.deleteSlot(slotInd);
        InventoryManager.Instance.deleteSlot(slotInd);
    }

    void loadSlot(int slotInd)
    {
        // The slot's states are set before LoadScene, whose additive load completes only in a
        // later frame.
        GameStates.Instance.initStatesOnCurrGameSlot(slotInd);
        InventoryManager.Instance.initStatesOnCurrGameSlot(slotInd);
        HintManager.Instance.initStatesOnCurrGameSlot(slotInd);

        menuPanelGO.SetActive(false);
        SceneManager.LoadScene(zoneSceneName(), LoadSceneMode.Additive);
        InventoryManager.Instance.showInHand();
    }

    public void backFromZone()
    {
        menuPanelGO.SetActive(true);
        // The scene name is looked up again here, so the current slot's zoneInd must still be the
        // zone that loadSlot loaded.
        SceneManager.UnloadSceneAsync(zoneSceneName());
    }

    string zoneSceneName()
    {
        return GameSettings.Instance.getSceneName(GameSettings.Instance.getCurrSaveSlot().zoneInd);
    }

    public void showGetHintsMenu(bool isFromGame)
    {
        getHintsMenu.show(isFromGame);
    }

    public void showGetCoinsMenu()
    {
        getCoinsMenu.show();
    }
}
