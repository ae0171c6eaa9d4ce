/*
 * Walks the player through a fixed sequence of puzzle steps, tracking per save slot which steps
 * are done and which step's hint is currently unlocked, and stores both in PlayerPrefs.
 * hintPrecced is the entry point: it reopens the unlocked step, picks the first unfinished one for
 * free when hints are unlimited, or asks the player to spend a hint through the ask panel and
 * askUsePanelYes. Showing a hint swaps the main camera for hintCamera, then steps through the
 * frames of data.hintDataList[currAction], spawning item, indicator and canvas panel prefabs from
 * Resources for each frame. initStatesOnCurrGameSlot must run before the other calls, since it
 * allocates isActionCompleteList.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class HintManager : MonoBehaviour
{
    /// <summary>
    /// Set by the first instance to wake; a later instance leaves it pointing at the first.
    /// </summary>
    public static HintManager Instance;
    public Animator showHintPanelAnimator;
    public Animator askUseHintPanelAnimator;
    public UnityEngine.UI.Text askUseHintPanelTextGO;
    public UnityEngine.UI.Text askUseHintPanelText1GO;



    /// <summary>
    /// Copied from actionList.Length in initStatesOnCurrGameSlot; it bounds every loop over
    /// isActionCompleteList.
    /// </summary>
    public int actionCount;
    /// <summary>
    /// Each entry's position is the action index used by isActionCompleteList, the PlayerPrefs keys
    /// and data.hintDataList, so the list has to stay in step with the hint asset; its 48 entries
    /// match ActionEnum's action0 to action47.
    /// </summary>
    [SerializeField]
    public static string[] actionList = { "0. Поднимаем матрас.",
                                   "1. Берем нож.  + noj1" ,
                                   "2. Режем хлеб. - noj1" ,
                                   "3. Берем ключ. + key1" ,
                                   "4. Открываем камеру(door1). -key1" ,
                                   "5. Смотрим подсказку на стене - открываем открываем Tumba_4->Tumba_4 _door2 (MiniGameThreeRichaga)" ,
                                   "6. Берем отвертку. + otvertka" ,
                                   "7. Используем отвертку. - otvertka в MimiGameSvechi (state - sunduk3_otv) " ,
                                   "8. решаем миниигру MimiGameSvechi (state - sunduk3_otv) - открываем Sunduk_3" ,
                                   "9. Берем. + key2" ,
                                   "10. Используем key2. - key2  и - открываем shkaf1_antena" ,
                                   "11. Берем. + antena" ,
                                   "12. Решаем замок PanelPyatnashk3x3 (state - yashikPyatnashki_Tumba4_Door3  ) - открываем Tumba_4->Tumba_4 _door3" ,
                                   "13. Берем. + batareyka" ,
                                   "14. Используем батарейку. - batareyka в panelRotateLetters " ,
                                   "15. Смотрим подсказку PanelWanted (Shkaf1_Pods_Wanted_Btn)  и Решаем миниигру panelRotateLetters (state - Tumba1_Door_Richag) - открываем Tumba1_Door" ,
                                   "16. Берем. + richagDoor2" ,
                                   "17. Открываем Camera2. - richagDoor2" ,
                                   "18. Берем дкталь2. + detal2" ,
                                   "19. Берем дкталь3 в PanelKniga2_Btn. + detal3" ,
                                   "20. Вставляем деталь 2 в замок - detal2" ,
                                   "21. Вставляем деталь 3 в замок - detal3" ,
                                   "22. Используем антенну - antena  tv_osnova_Btn" ,
                                   "23. Решаем замок Panel3Detals (state - Tumba_2_door2_gaechniuKluch  ) - открываем Tumba_2_door2_Active_Btn  - detal2      - detal3" ,
                                   "24. Берем гаечный ключ. + gaechniuKluch" ,
                                   "25. Скрутили кран. -gaechniuKluch  + kran" ,
                                   "26. Берем пустую кружку. + krujkaPust" ,
                                   "27. ставим кран - kran" ,
                                   "28. Набрали воду в кружку. - krujkaPust  + krujkaPoln" ,
                                   "29. тушим камин. - krujkaPoln" ,
                                   "30. Берем кулон1 у скелета. + kulon1" ,
                                   "31. Решаем  PanelTV (state - tvYashikState  ) - открываем tvYashik_Active_Btn" ,
                                   "32. Берем + kulon2" ,
                                   "33. Берем + key4  в Tumba_3_door4_Active_Btn" ,
                                   "34. Открываем дверь Door_12 - Skaf_2->Richag_Door12_Active_Btn -key4" ,
                                   "35. Решаем  PanelKulonRotate (state - Shkaf_Prohod2_State  ) - открываем Shkaf_Prohod2 - kulon1  - kulon2" ,
                                   "36. Берем + kirka" ,
                                   "37. Берем у скелета2 + detKrug" ,
                                   "38. ломаем проход киркой - kirka" ,
                                   "39. Решаем  PanelZamokCifri (state - sinduk5_detZvazda_State  ) - открываем Sunduk_5 " ,
                                   "40. Берем + detZvezda" ,
                                   "41. Берем + fomka" ,
                                   "42. ломаем ящик Yashik_Fomka  - fomka" ,
                                   "43. Берем + detTreug" ,
                                   "44. Открываем Sunduk_1 + detKvadrat" ,
                                   "45. Решаем замок panelRotateMonets (state - sunduk2_key3  ) - открываем Sunduk2Krishka_Active_Btn " ,
                                   "46. Берем + key3" ,
                                   "47. решаем финальный замок" ,
                                  };

    /// <summary>
    /// Index of the step whose hint is unlocked, or -1 when none is; it is persisted per slot, so a
    /// hint already paid for can be reopened without spending another until completeAction clears
    /// it.
    /// </summary>
    public int currAction = -1;





    public Camera hintCamera;

    public HintsData data;
    public GameObject backPanel;

    public GameObject indicatorContainer;
    public GameObject panelContainer;
    public GameObject itemContainer;

    int currGameSlot;
    /// <summary>
    /// Key prefixes; the slot number and, for completion flags, the action index are appended as
    /// plain digits, so slot 2 action 5 is stored under hintManagerActionCompleteInd25.
    /// </summary>
    const string IS_ACTION_COMPLETE = "hintManagerActionCompleteInd";
    const string CURR_ACTION = "hintManagercurrAction";

    public TextDataSO textData;

    /// <summary>
    /// Frame count of the current step's hint and the frame shown now, kept within 0 to
    /// hintFrameCount-1 by the arrow buttons.
    /// </summary>
    int hintFrameCount;
    int currHintFrameInd;
    GameObject itemPrefab;
    GameObject itemGO;
    GameObject indicatorPrefab;
    GameObject[] indicatorGO;
    GameObject panelPrefab;
    GameObject panelGO;

    /// <summary>
    /// Hidden at the first and last frame by showHintFrame, which is what keeps the arrow handlers
    /// from moving the frame index out of range.
    /// </summary>
    public GameObject btnLeft;
    public GameObject btnRight;
    public GameObject imageLeft;
    public GameObject imageRight;

    /// <summary>
    /// Values equal the indices of actionList, with none matching the -1 used for currAction.
    /// </summary>
    public enum ActionEnum
    {
        none = -1,
        action0 = 0,
        action1 = 1,
        action2 = 2,
        action3 = 3,
        action4 = 4,
        action5 = 5,
        action6 = 6,
        action7 = 7,
        action8 = 8,
        action9 = 9,
        action10 = 10,
        action11 = 11,
        action12 = 12,
        action13 = 13,
        action14 = 14,
        action15 = 15,
        action16 = 16,
        action17 = 17,
        action18 = 18,
        action19 = 19,
        action20 = 20,
        action21 = 21,
        action22 = 22,
        action23 = 23,
        action24 = 24,
        action25 = 25,
        action26 = 26,
        action27 = 27,
        action28 = 28,
        action29 = 29,
        action30 = 30,
        action31 = 31,
        action32 = 32,
        action33 = 33,
        action34 = 34,
        action35 = 35,
        action36 = 36,
        action37 = 37,
        action38 = 38,
        action39 = 39,
        action40 = 40,
        action41 = 41,
        action42 = 42,
        action43 = 43,
        action44 = 44,
        action45 = 45,
        action46 = 46,
        action47 = 47,
    }

    /// <summary>
    /// One entry per action, 1 when completed and 0 otherwise; allocated only in
    /// initStatesOnCurrGameSlot.
    /// </summary>
    public int[] isActionCompleteList;
    /// <summary>
    /// True from showHint until the delayed cleanup in hideShowHint runs.
    /// </summary>
    public bool inHintState;


    private void Awake()
    {
        if (!Instance)
        {
            Instance = this;
        }
        else
        {
            return;
        }
    }

    // Use this for initialization
    void Start()
    {
        // The hint camera stays off until beginShowHint switches it on.
        hintCamera.enabled = false;
        hintCamera.gameObject.SetActive(false);
    }

    /// <summary>
    /// Both animators use intPar: the show helpers set 1 and the hide helpers set 2.
    /// </summary>
    private void showAskPanelAnim()
    {
        askUseHintPanelAnimator.SetInteger("intPar", 1);
    }
    private void hideAskPanelAnim()
    {
        askUseHintPanelAnimator.SetInteger("intPar", 2);
    }
    private void showUseHintPanelAnim()
    {
        showHintPanelAnimator.SetInteger("intPar", 1);
    }
    private void hideUseHintPanelAnim()
    {
        showHintPanelAnimator.SetInteger("intPar", 2);
    }


    /// <summary>
    /// Loads the given slot's progress: each missing completion key reads as 0 and a missing
    /// current-action key as -1, so a fresh slot starts with nothing done and no unlocked hint. It
    /// replaces isActionCompleteList, so it has to run before completeAction or hintPrecced.
    /// </summary>
    public void initStatesOnCurrGameSlot(int _currGameSlot)
    {

        currGameSlot = _currGameSlot;
        actionCount = actionList.Length;
        isActionCompleteList = new int[actionCount];

        for (int i = 0; i < actionCount; i++)
        {
            if (PlayerPrefs.HasKey(IS_ACTION_COMPLETE + currGameSlot.ToString() + i.ToString()))
            {
                isActionCompleteList[i] = PlayerPrefs.GetInt(IS_ACTION_COMPLETE + currGameSlot.ToString() + i.ToString());
            }
            else
            {
                isActionCompleteList[i] = 0;
            }

            Debug.Log("isActionCompleteList[i]-" + i + " " + isActionCompleteList[i]);

        }

        if (PlayerPrefs.HasKey(CURR_ACTION + currGameSlot.ToString()))
        {
            currAction = PlayerPrefs.GetInt(CURR_ACTION + currGameSlot.ToString());
        }
        else
        {
            currAction = -1;
        }



        Debug.Log("initStatesOnCurrGameSlot-" + currGameSlot + " " + currAction);

        backPanel.SetActive(false);
    }

    /// <summary>
    /// Removes the slot's completion flags and unlocked action from PlayerPrefs without touching
    /// the in-memory arrays and without calling PlayerPrefs.Save.
    /// </summary>
    public void deleteSlot(int slotInd)
    {
        Debug.Log("deleteSlot" + slotInd);

        for (int i = 0; i < actionList.Length; i++)
        {
            if (PlayerPrefs.HasKey(IS_ACTION_COMPLETE + slotInd.ToString() + i.ToString()))
            {
                PlayerPrefs.DeleteKey(IS_ACTION_COMPLETE + slotInd.ToString() + i.ToString());
            }
        }

        if (PlayerPrefs.HasKey(CURR_ACTION + slotInd.ToString()))
        {
            PlayerPrefs.DeleteKey(CURR_ACTION + slotInd.ToString());
        }
    }

    /// <summary>
    /// Marks one action done in memory and in PlayerPrefs; -1 is ignored, so callers can pass
    /// ActionEnum.none, and any other value must be a valid index of isActionCompleteList.
    /// </summary>
    public void completeAction(int actionInd)
    {
        if (actionInd != -1)
        {
            isActionCompleteList[actionInd] = 1;
            PlayerPrefs.SetInt(IS_ACTION_COMPLETE + currGameSlot.ToString() + actionInd.ToString(), isActionCompleteList[actionInd]);

            // If the finished step is the one whose hint was unlocked, the unlock is dropped and
            // the next hint request picks a new step; finishing a different step keeps the unlock.
            if (actionInd == currAction)
            {
                currAction = -1;
                PlayerPrefs.SetInt(CURR_ACTION + currGameSlot.ToString(), currAction);
            }

            // Saved before the analytics call, so progress persists even when reporting fails; the
            // catch discards any exception from that call.
            PlayerPrefs.Save();

            try
            {
                UnityEngine.Analytics.AnalyticsEvent.Custom("Action_Complete", new Dictionary<string, object>
            {
                { "action_id", actionInd },
            });
            }
            catch (System.Exception)
            {
            }

        }
    }



    // кончилась игра
    bool isGameComplete()
    {
        // Returns true only when every action holds 1; with actionCount 0 the loop is skipped and
        // the game counts as complete.
        bool isComplete = true;
        for (int i = 0; i < actionCount; i++)
        {
            if (isActionCompleteList[i] == 0)
            {
                isComplete = false;
                break;
            }
        }

        return isComplete;
    }



    // подсказкa нажата
    public void hintPrecced()
    {

        // Once every step is done the hint button does nothing, not even pausing the game.
        if (isGameComplete())
        {
            return;
        }

        // Pausing comes before every branch below, including the one that opens the get-hints
        // menu.
        InventoryManager.Instance.pauseGame();

        // An unlocked step is shown again without asking or spending a hint.
        if (currAction != -1)
        {
            showHint();
        }
        else
        {
            if (PlayFabManager.Instance.infinityHints == 1)
            {
                // подсказка показывается бесконечно
                for (int i = 0; i < actionCount; i++)
                {
                    // Picks the lowest-numbered unfinished action, e.g. with actions 0 to 4 done
                    // it unlocks 5, and saves the choice right away.
                    if (isActionCompleteList[i] == 0)
                    {
                        currAction = i;
                        PlayerPrefs.SetInt(CURR_ACTION + currGameSlot.ToString(), currAction);
                        PlayerPrefs.Save();
                        break;
                    }
                }
                showHint();
            }
            else
            {
                // подсказка показывается ограниченного кол-ва раз
                if (PlayFabManager.Instance.hintsCount > 0)
                {
                    // The ask text is the current language's entry 3 from textData followed by the
                    // remaining hint count; a hint is spent only if the player confirms in
                    // askUsePanelYes.
                    showAskUserHintPanel();
                    askUseHintPanelTextGO.text = textData.textItems[3].textItems[MenuMain.Instance.getCurrLang()] + PlayFabManager.Instance.hintsCount.ToString();
                    askUseHintPanelText1GO.text = textData.textItems[4].textItems[MenuMain.Instance.getCurrLang()];
                }
                else
                {
                    MenuMain.Instance.showGetHintsMenu(true);
                }
            }
        }
    }



    void showHint()
    {

        showUseHintPanelAnim();

        // Clears whatever a previous hint left behind before the new one starts.
        Destroy(itemGO);
        Destroy(panelGO);
        foreach (Transform child in indicatorContainer.transform)
        {
            Destroy(child.gameObject);
        }

        inHintState = true;
        backPanel.SetActive(true);

        InventoryManager.Instance.hideToShowHintManager();

        // Reads the frame list for currAction, which must have an entry in data.hintDataList with
        // at least one frame, since frame 0 is shown next.
        hintFrameCount = data.hintDataList[currAction].hintItemData.Count;
        currHintFrameInd = 0;

        // The camera switch and first frame come through two chained half-second waits, so the
        // frame appears about one second after the panel animation starts.
        StartCoroutine(beginShowHint());
    }

    IEnumerator beginShowHint()
    {
        yield return new WaitForSeconds(0.5f);

        // Cameras are swapped only after the first wait, and the hint camera is aimed using frame
        // 0's stored camera position.
        LocationScriptBasic.Instance.hideMainCamera();

        hintCamera.gameObject.SetActive(true);
        hintCamera.enabled = true;

        var itemData = data.hintDataList[currAction].hintItemData[currHintFrameInd];
        // cameraInd indexes data.cameraData, so several frames can share one camera position.
        hintCamera.transform.position = data.cameraData[itemData.cameraInd].pos;
        hintCamera.transform.rotation = data.cameraData[itemData.cameraInd].rot;


        StartCoroutine(finishShowHint());
    }
    IEnumerator finishShowHint()
    {
        yield return new WaitForSeconds(0.5f);

        showHintFrame();
    }

    /// <summary>
    /// Redraws the current frame from scratch: camera, arrow buttons, optional inventory item,
    /// indicator markers and optional canvas panel.
    /// </summary>
    void showHintFrame()
    {
        var itemData = data.hintDataList[currAction].hintItemData[currHintFrameInd];
        hintCamera.transform.position = data.cameraData[itemData.cameraInd].pos;
        hintCamera.transform.rotation = data.cameraData[itemData.cameraInd].rot;

        Destroy(itemGO);
        Destroy(panelGO);

        // The right arrow shows only when a later frame exists; with 3 frames, index 0 shows only
        // the right arrow, index 1 both, and index 2 only the left one.
        if (hintFrameCount - 1 > currHintFrameInd)
        {
            btnRight.SetActive(true);
            imageRight.SetActive(true);
        }
        else
        {
            btnRight.SetActive(false);
            imageRight.SetActive(false);
        }

        if (currHintFrameInd > 0)
        {
            btnLeft.SetActive(true);
            imageLeft.SetActive(true);
        }
        else
        {
            btnLeft.SetActive(false);
            imageLeft.SetActive(false);
        }


        if (itemData.needUseItem)
        {
            // The item prefab path is built from the numeric value of itemToUse, e.g. value 7
            // loads InventoryItems/item7.
            itemPrefab = Resources.Load("InventoryItems/item" + ((int)itemData.itemToUse).ToString()) as GameObject;
            itemGO = Instantiate(itemPrefab, itemContainer.transform);
            itemGO.transform.localPosition = new Vector3(0f, 0f, 0f);
        }


        var indicatorCount = itemData.indicatorItem.Count;

        indicatorGO = new GameObject[indicatorCount];

        // Indicators from the previous frame are removed so only this frame's markers remain.
        foreach (Transform child in indicatorContainer.transform)
        {
            Destroy(child.gameObject);
        }

        for (int i = 0; i < indicatorCount; i++)
        {
            indicatorPrefab = Resources.Load("hints/" + itemData.indicatorItem[i].indicatorName) as GameObject;
            indicatorGO[i] = Instantiate(indicatorPrefab, indicatorContainer.transform);
            // Position is set relative to the container, but rotation is set in world space.
            indicatorGO[i].transform.localPosition = itemData.indicatorItem[i].indicatorPos;
            indicatorGO[i].transform.rotation = itemData.indicatorItem[i].indicatprRot;
        }


        if (itemData.needShowCanavsPanel)
        {
            // The panel is loaded by canvasPanelName from the hints resource folder.
            panelPrefab = Resources.Load("hints/" + itemData.canvasPanelName) as GameObject;

            Destroy(panelGO);
            panelGO = Instantiate(panelPrefab, panelContainer.transform);
        }

    }

    /// <summary>
    /// Runs after showHintClozePressed starts the hide animation; after half a second it resumes
    /// the game and restores the inventory, backdrop and main camera, undoing showHint and
    /// beginShowHint.
    /// </summary>
    IEnumerator hideShowHint()
    {
        yield return new WaitForSeconds(0.5f);

        InventoryManager.Instance.resumeGame();

        inHintState = false;
        backPanel.SetActive(false);
        InventoryManager.Instance.showeOnHintManager();


        hintCamera.enabled = false;
        hintCamera.gameObject.SetActive(false);
        LocationScriptBasic.Instance.showMainCamera();
        Destroy(itemGO);
        Destroy(panelGO);
    }


    #region btnsPressed
    /// <summary>
    /// Reachable only while the left arrow is visible, which showHintFrame allows only above frame
    /// 0.
    /// </summary>
    public void btnLeftShowHintPressed()
    {
        currHintFrameInd--;
        showHintFrame();
        SoundManager.PlaySound(82);
    }

    public void btnRightShowHintPressed()
    {
        currHintFrameInd++;
        showHintFrame();
        SoundManager.PlaySound(82);
    }


    /// <summary>
    /// Indicators are removed at once, while the item, panel and cameras are restored by
    /// hideShowHint after its delay.
    /// </summary>
    public void showHintClozePressed()
    {
        hideUseHintPanelAnim();

        foreach (Transform child in indicatorContainer.transform)
        {
            Destroy(child.gameObject);
        }

        StartCoroutine(hideShowHint());       
    }


    #endregion


    #region askHintPanel
    /// <summary>
    /// Unlocks the first unfinished action if none is unlocked, then spends one hint through
    /// PlayFabManager and opens the hint view; hintPrecced opens this panel only when currAction is
    /// -1 and hints remain.
    /// </summary>
    public void askUsePanelYes()
    {

        if (currAction == -1)
        {
            for (int i = 0; i < actionCount; i++)
            {
                if (isActionCompleteList[i] == 0)
                {
                    currAction = i;
                    PlayerPrefs.SetInt(CURR_ACTION + currGameSlot.ToString(), currAction);
                    PlayerPrefs.Save();
                    break;
                }
            }
        }

        PlayFabManager.Instance.decHints();
        // скрываем панель с вопросом
        hideAskPanelAnim();    
        // показываем подсказку
        showHint();
    }

    /// <summary>
    /// Declining undoes the pause from hintPrecced and the inventory hiding from
    /// showAskUserHintPanel without spending a hint.
    /// </summary>
    public void askUsePanelCloze()
    {
        InventoryManager.Instance.resumeGame();
        hideAskPanelAnim();
        InventoryManager.Instance.showeOnHintManager();
    }

    public void showAskUserHintPanel()
    {
        showAskPanelAnim();
        InventoryManager.Instance.hideToShowHintManager();
    }

    #endregion
}
