/*
 * Holds the player's inventory as parallel arrays of item id and count per UI cell, saves both per
 * save slot in PlayerPrefs, and drives the in-game HUD panels. initStatesOnCurrGameSlot loads a
 * slot and allocates the arrays, so it has to run before items are added, removed or selected, and
 * after Start has sized the per-id icon array. Adding or removing an item updates the arrays, the
 * PlayerPrefs keys, the cell's label, the panel icon and, when that item is in hand, the in-hand
 * display. Other methods switch animator states, the joystick and button visibility for the game,
 * cell-panel and ballista views.
 */
using System;
using UnityEngine;
using UnityEngine.UI;

//Manage inventory functions. Add or remove and save in player prefs. Manage item in hand.
public class InventoryManager : MonoBehaviour
{
    //set script as Singleton pattern
    public static InventoryManager Instance;

    public bool isPaused;

    public GameObject itemAnimContainer;//where taken items will be spawn for animation
    public GameObject itemInPanelContainer;//where items in inventory panel spawn
    public GameObject[] itemsInPanelAr;//arr of items spawned in panel, for access item to  destroy

    private int cellCount;//count of cells in inventary panel
    public GameObject[] cellGO;//link to every cell in panel
    /// <summary>
    /// Item ids come from Items.gameItems, whose first value is 1, so a real item is never confused
    /// with a free cell.
    /// </summary>
    private int[] cellState;//state of cell 0-free other - id of item in it
    private int[] itemAmount;//amount of item in cell with same element of cellState
    public int inHandItemInd;//item in hand
    public GameObject inHandGO;// item in hand container
    public GameObject joystickGO;//to set deactive on ShowCellPanel

    /// <summary>
    /// Running counter passed to each pickup animation, so its tween keys differ from those of
    /// animations still playing.
    /// </summary>
    private int itemAddedInd;//for correct works of animation when get item

    /// <summary>
    /// Save slot whose PlayerPrefs keys are read and written. Each key joins the prefix, the slot
    /// and the cell index as text, so slot 2, cell 3 gives "itemAmount23".
    /// </summary>
    private int currGameSlot;

    public GameObject getHintsGo;//go from inventory panel to get hints
    public GameObject getHintsBtnGo;

    public Animator gameControlAnimator;//state in animation
    public Animator cellPanelAnimator;
    public Animator balistaControlAnimator;

    public Text arrowCountText; //for balista control

    private bool inBalistaControl;

    public Text gameHeaderTextGO;//header in cell panel

    public TextDataSO textData;

    public GameObject sitUpGO;//active in game
    public GameObject sitUpBtn;//transparent btn

    public GameObject hintBtnGo;
    public GameObject hintBtnSkinContGo;

    public GameObject downBtnSkinGO;
    public GameObject upBtnSkinGO;

    /// <summary>
    /// Index of the cell whose item is in hand. It is cleared when that item runs out, when the
    /// cell is pressed again, and when a slot is loaded.
    /// </summary>
    private int cellSelectedInd = -1;//-1 if  empty

    public GameObject sitHudGo;
    public GameObject upHudGo;
    public GameObject hintFonHudGo;
    public GameObject inHandFonHudGo;
    public GameObject stickBackHugGo;
    public GameObject stickHandleHugGo;
    public Text itemAmountHudGo;

    public void pauseGame()
    {
        isPaused = true;
        // The second argument reaches listeners as isHeroMadeEvent, so pause and resume are sent
        // as not hero-made.
        EventManager.TriggerEvent(MyEventsNames.PAUSE_GAME, false);
    }

    public void resumeGame()
    {
        isPaused = false;
        EventManager.TriggerEvent(MyEventsNames.RESUME_GAME, false);
    }


    /// <summary>
    /// Increments the count of the first cell already holding the id; only if none does, it claims
    /// the first free cell with a count of one. When every cell holds other items, nothing changes
    /// and no animation plays. Ids must be nonzero, since 0 marks free cells and would match the
    /// first of them.
    /// </summary>
    public void addItemToInventory(int _itemInd)
    {
        //check if this item in inventory
        bool enter = false;
        for (int iCell = 0; iCell < cellCount; iCell++)
        {
            if (cellState[iCell] == _itemInd)//if item found - then increace amount
            {
                itemAmount[iCell]++;
                // Each pickup is saved at once, so the stored count matches the cell after every
                // call.
                PlayerPrefs.SetInt("itemAmount" + currGameSlot.ToString() + iCell.ToString(), itemAmount[iCell]);
                PlayerPrefs.Save();
                cellGO[iCell].GetComponent<cellScript>().setAmount(itemAmount[iCell]);
                enter = true;


                GameObject go1 = Resources.Load("InventoryItems/item" + _itemInd.ToString()) as GameObject;
                // A copy of the item icon starts at Input.mousePosition, flies to this manager's
                // position and then to the in-hand icon, and destroys itself afterwards.
                GameObject Tempitem = Instantiate(go1, itemAnimContainer.transform);
                Tempitem.transform.position = Input.mousePosition;
                // бегущая стрелочка
                Tempitem.AddComponent<ItenAnimOnTakeScript>();
                Tempitem.GetComponent<ItenAnimOnTakeScript>().takeAnim(this.gameObject.transform.position, inHandGO.transform.position, itemAddedInd);
                itemAddedInd++;


                //обновляем иконку в руке, если этот предмет в руке
                if (cellState[iCell] == inHandItemInd)
                {
                    inHandGO.GetComponent<InvInHandScript>().setAmount(itemAmount[iCell]);
                }
                break;
            }

        }

        if (enter)
            return;
        //if not exist then find empty cell
        for (int iCell = 0; iCell < cellCount; iCell++)
        {
            if (cellState[iCell] == 0)
            {
                cellState[iCell] = _itemInd;//add state
                PlayerPrefs.SetInt("cellState" + currGameSlot.ToString() + iCell.ToString(), cellState[iCell]);
                // A free cell holds count 0, so this sets it to 1 for the first copy.
                itemAmount[iCell]++;
                PlayerPrefs.SetInt("itemAmount" + currGameSlot.ToString() + iCell.ToString(), itemAmount[iCell]);
                cellGO[iCell].GetComponent<cellScript>().setAmount(itemAmount[iCell]);
                PlayerPrefs.Save();

                GameObject go1 = Resources.Load("InventoryItems/item" + _itemInd.ToString()) as GameObject;
                GameObject Tempitem = Instantiate(go1, itemAnimContainer.transform);
                Tempitem.transform.position = Input.mousePosition;
                 // бегущая стрелочка
                Tempitem.AddComponent<ItenAnimOnTakeScript>();
                Tempitem.GetComponent<ItenAnimOnTakeScript>().takeAnim(this.gameObject.transform.position, inHandGO.transform.position, itemAddedInd);
                itemAddedInd++;


                //созлдание предметов в ячейке
                GameObject go2 = Instantiate(go1, itemInPanelContainer.transform);
                go2.name = "itemIncell" + _itemInd.ToString();
                go2.transform.position = cellGO[iCell].transform.position;
                // Panel icons are indexed by item id, not by cell, so removeItemFromInventory can
                // find the icon from the id alone.
                itemsInPanelAr[_itemInd] = go2;
                break;
            }
        }
    }

    /// <summary>
    /// Decrements the first cell holding the id, saves it and refreshes the labels. At zero the
    /// cell is freed, its panel icon is destroyed and the hand is emptied. If the id isn't held,
    /// only the arrow bookkeeping happens.
    /// </summary>
    public void removeItemFromInventory(int _itemInd)//remove by id
    {
        // The arrow count in PlayFabManager drops on every call with the arrow id, before any cell
        // is checked.
        if (_itemInd == (int)Items.gameItems.arrow)
        {
            PlayFabManager.Instance.decArrow();
        }

        for (int iCell = 0; iCell < cellCount; iCell++)
        {
            if (cellState[iCell] == _itemInd)
            {
                itemAmount[iCell]--;
                PlayerPrefs.SetInt("itemAmount" + currGameSlot.ToString() + iCell.ToString(), itemAmount[iCell]);
                cellGO[iCell].GetComponent<cellScript>().setAmount(itemAmount[iCell]);
                if (inHandItemInd == _itemInd)
                {
                    inHandGO.GetComponent<InvInHandScript>().setAmount(itemAmount[iCell]);
                }

                if (itemAmount[iCell] == 0) ///если этого предмета больше нет вообще, то удаляем его из панели и с экрана
                {
                    cellState[iCell] = 0;
                    Destroy(itemsInPanelAr[_itemInd]);// remove  items in panel
                    PlayerPrefs.SetInt("cellState" + currGameSlot.ToString() + iCell.ToString(), cellState[iCell]);

                    // The hand is emptied and the selection cleared whichever item was held, not
                    // only when the used-up item was in hand.
                    inHandItemInd = 0;
                    inHandGO.GetComponent<InvInHandScript>().setItemImage(0);
                    cellGO[iCell].GetComponent<cellScript>().setState(2);
                    if (cellSelectedInd != -1)
                    {
                        cellGO[cellSelectedInd].GetComponent<cellScript>().setState(2);
                    }
                    cellSelectedInd = -1;
                }

                // One Save covers the count key and, when the cell was freed, the state key as
                // well.
                PlayerPrefs.Save();
                break;
            }
        }

    }


    /// <summary>
    /// Destroys every panel icon so a newly loaded slot doesn't show the icons of the previous one.
    /// </summary>
    private void removeAllItemsSkinsFromInventory()
    {
        for (int i = 0; i < itemsInPanelAr.Length; i++)
        {
            if (itemsInPanelAr[i] != null)
            {
                Destroy(itemsInPanelAr[i]);
            }
        }
    }




    /// <summary>
    /// The first instance becomes Instance. A later one leaves Instance alone but stays in the
    /// scene with its own handlers.
    /// </summary>
    void Awake()
    {
        if (!Instance)
            Instance = this;
        else
            return;
    }

    private void Update()
    {
        if (inBalistaControl)
        {
            // Refreshed every frame, but only while the ballista controls are shown.
            arrowCountText.text = PlayFabManager.Instance.arrowCount.ToString();
        }
    }


    // Use this for initialization
    void Start()
    {
        // The icon array gets one extra element because ids start at 1: the 25 values of
        // Items.gameItems run from 1 to 25, so a length of 26 lets id 25 index directly. Start
        // replaces any array assigned in the Inspector.
        int itemTypesCount = Enum.GetValues(typeof(Items.gameItems)).Length;
        itemsInPanelAr = new GameObject[itemTypesCount + 1];// to access by id

        inHandGO.GetComponent<InvInHandScript>().setItemImage(0);
        inHandGO.GetComponent<InvInHandScript>().setAmount(0);
        // The manager begins with every panel hidden and the down button showing, using the HUD
        // alpha from GameSettings.
        totalHide();

        shoDownBtn();

        setAlphaHud(GameSettings.Instance.getAlphaHud());
        
    }


    //При создайни слота в менюсе изначально оно пустое, но мы эмитируем чтобы обнулить предыдущие остатки из инвестаря, так как там могла быть такаяже номерация слотов при редактировании через игру
    public void initStatesOnCurrGameSlot(int _currGameSlot)
    {
        Debug.Log("INITInventory");

        //проходим по всему массиву и восстанавливаем состояния из памяти
        //если зашли первый раз и не создали слот, то ставим значения 0
        //но старые предметы тоже удалить нужно

        removeAllItemsSkinsFromInventory();

        currGameSlot = _currGameSlot;

        // The cell count follows the number of cell objects. The arrays are reallocated on each
        // load, which drops the in-memory state of the previous slot.
        cellCount = cellGO.Length;
        cellState = new int[cellCount];
        itemAmount = new int[cellCount];

        for (int i = 0; i < cellCount; i++)
        {
            // Only the state key is checked. When it exists the amount key is read too, and GetInt
            // returns 0 if that key is missing.
            if (PlayerPrefs.HasKey("cellState" + currGameSlot.ToString() + i.ToString()))
            {
                int state = PlayerPrefs.GetInt("cellState" + currGameSlot.ToString() + i.ToString());
                cellState[i] = state;

                int amount = PlayerPrefs.GetInt("itemAmount" + currGameSlot.ToString() + i.ToString());
                itemAmount[i] = amount;

                cellGO[i].GetComponent<cellScript>().setAmount(amount);
            }
            else //если не содержит ключей - заполняем дефолтными параметрами = 0;
            {
                cellState[i] = 0;
                itemAmount[i] = 0;
                cellGO[i].GetComponent<cellScript>().setAmount(0);
            }
            Debug.Log("cellState[i] " + i + " " + cellState[i]);
        }




        //пробегаемся по всем ячейкам и восстанавливаем уже скины для предметов
        for (int i = 0; i < cellCount; i++)
        {
            if (cellState[i] != 0)
            {

                // Each rebuilt icon is registered under its item id, so later removals can destroy
                // it.
                GameObject go1 = Resources.Load("InventoryItems/item" + cellState[i].ToString()) as GameObject;//skin

                //создаем предмет в ячейки
                GameObject go2 = Instantiate(go1, itemInPanelContainer.transform);
                go2.name = "itemIncell" + cellState[i].ToString();
                go2.transform.position = cellGO[i].transform.position;
                itemsInPanelAr[cellState[i]] = go2;

            }
        }

        //если какой -то предмет был выбран при закрытии инвентаря, то с его состоянием делаем обычным
        if (cellSelectedInd != -1)//если была выбраны какая либо ячейка
        {
            inHandItemInd = 0;
            inHandGO.GetComponent<InvInHandScript>().setItemImage(0);
            inHandGO.GetComponent<InvInHandScript>().setAmount(0);
            cellGO[cellSelectedInd].GetComponent<cellScript>().setState(2);
            cellSelectedInd = -1;
        }

    }

    /// <summary>
    /// Deletes both keys of every cell for the given slot. The in-memory arrays and icons are left
    /// as they are, even when slotInd is the loaded slot.
    /// </summary>
    public void deleteSlot(int slotInd)
    {
        for (int i = 0; i < cellGO.Length; i++)
        {
            if (PlayerPrefs.HasKey("cellState" + slotInd.ToString() + i.ToString()))
            {
                PlayerPrefs.DeleteKey("cellState" + slotInd.ToString() + i.ToString());
            }

            if (PlayerPrefs.HasKey("itemAmount" + slotInd.ToString() + i.ToString()))
            {
                PlayerPrefs.DeleteKey("itemAmount" + slotInd.ToString() + i.ToString());
            }
        }
    }

    public void hintPrecced()
    {
        HintManager.Instance.hintPrecced();
        SoundManager.PlaySound(12);
    }

    public void backToMenuPressed()
    {
        totalHide();
        MenuMain.Instance.backFromZone();
        CanvasPanelBasic.fastDestroy();
    }

    /// <summary>
    /// Sets intPar to 3 on all three animators. Elsewhere, methods that show a panel set 1 and
    /// those that put it away set 2.
    /// </summary>
    public void totalHide()
    {
        gameControlAnimator.SetInteger("intPar", 3);
        cellPanelAnimator.SetInteger("intPar", 3);
        balistaControlAnimator.SetInteger("intPar", 3);
        joystickGO.GetComponent<FixedJoystick>().deactivate();
    }

    /// <summary>
    /// Unlike showCellPanel, this leaves isPaused and the pause events untouched.
    /// </summary>
    public void hideToShowHintManager()
    {
        gameControlAnimator.SetInteger("intPar", 2);
        joystickGO.GetComponent<FixedJoystick>().deactivate();
    }

    public void showeOnHintManager()
    {
        gameControlAnimator.SetInteger("intPar", 1);
        joystickGO.GetComponent<FixedJoystick>().activate();
    }

    /// <summary>
    /// Reapplies the HUD alpha from GameSettings and turns back on the four objects hidden by
    /// hideUpDownOnShowCanvasPanel.
    /// </summary>
    public void showInHand()
    {
        gameControlAnimator.SetInteger("intPar", 1);
        resumeGame();
        joystickGO.GetComponent<FixedJoystick>().activate();

        setAlphaHud(GameSettings.Instance.getAlphaHud());


        sitUpGO.SetActive(true);
        sitUpBtn.SetActive(true);
        hintBtnGo.SetActive(true);
        hintBtnSkinContGo.SetActive(true);
    }



    public void backFromCellPanel()
    {
        cellPanelAnimator.SetInteger("intPar", 2);
        gameControlAnimator.SetInteger("intPar", 1);
        resumeGame();
        joystickGO.GetComponent<FixedJoystick>().activate();

     }



    /// <summary>
    /// Pauses the game and opens the cell panel. Its header is built from the current slot's
    /// difficulty, enemy name and kill count, joined by "  |  ".
    /// </summary>
    public void showCellPanel()
    {
        gameControlAnimator.SetInteger("intPar", 2);
        cellPanelAnimator.SetInteger("intPar", 1);

        pauseGame();

        joystickGO.GetComponent<FixedJoystick>().deactivate();
        SoundManager.PlaySound(12);

        // With infinite hints the get-hints controls are hidden, and nothing here shows them
        // again.
        if (PlayFabManager.Instance.infinityHints == 1)
        {
            getHintsGo.SetActive(false);
            getHintsBtnGo.SetActive(false);
        }


        string tempText = string.Empty;
        SaveSlotState ss = GameSettings.Instance.getSaveSlot(currGameSlot);

        int difficulty = ss.difficulty;
        // Difficulties 0 to 4 map to text entries 12 to 16, so difficulty 2 shows entry 14 in the
        // current language. Any other value leaves that part empty.
        if (difficulty == 0)
        {
            tempText += textData.textItems[12].textItems[MenuMain.Instance.getCurrLang()];
        }
        else if (difficulty == 1)
        {
            tempText += textData.textItems[13].textItems[MenuMain.Instance.getCurrLang()];
        }
        else if (difficulty == 2)
        {
            tempText += textData.textItems[14].textItems[MenuMain.Instance.getCurrLang()];
        }
        else if (difficulty == 3)
        {
            tempText += textData.textItems[15].textItems[MenuMain.Instance.getCurrLang()];
        }
        else if (difficulty == 4)
        {
            tempText += textData.textItems[16].textItems[MenuMain.Instance.getCurrLang()];
        }

        tempText += "  |  ";

        int enemie = ss.enemieType;
        // The enemy type indexes a GameSettings table that gives the text entry for that enemy's
        // name.
        tempText += textData.textItems[GameSettings.Instance.enemiesNameIndexInTextData[enemie]].textItems[MenuMain.Instance.getCurrLang()];
        tempText += "  |  ";

        int enemieKills = ss.enemieKillCount;
        tempText += textData.textItems[20].textItems[MenuMain.Instance.getCurrLang()] + " - " + enemieKills.ToString();

        gameHeaderTextGO.text = tempText;

    }


    //for balista

    public void balistaShowControl()
    {
        // Makes Update start refreshing the arrow count text.
        inBalistaControl = true;

        gameControlAnimator.SetInteger("intPar", 2);
        balistaControlAnimator.SetInteger("intPar", 1);
        joystickGO.GetComponent<FixedJoystick>().deactivate();
    }

    public void balistaBackFromControl()
    {
        Debug.Log("balistaBackFromControl");
        inBalistaControl = false;

        gameControlAnimator.SetInteger("intPar", 1);
        balistaControlAnimator.SetInteger("intPar", 2);
        joystickGO.GetComponent<FixedJoystick>().activate();

        LocationScriptBasic.Instance.balistaBack();
    }

    public void balistaFire()
    {
        LocationScriptBasic.Instance.balistaFire();
    }
    public void balistaReload()
    {
        LocationScriptBasic.Instance.balistaReload();
    }

    public void balistaAddArrow()
    {
        LocationScriptBasic.Instance.balistaAddArrow();
    }





    /// <summary>
    /// The cell script gets state 1 for the selected cell and 2 for a cell being reset. _cellInd
    /// must be a valid cell index, since it indexes cellState directly.
    /// </summary>
    public void itemPrecced(int _cellInd)
    {
        if (cellState[_cellInd] != 0)
        {
            //если выбранная уже ячейка эта ячейка, то отменяем выбор
            //если пуста выбранная ячемйка - то выбираем новую ячейку
            //если была активна ободная ячейка то старую делаем обычной и делаем выбранную - активной
            if (cellSelectedInd == _cellInd)
            {
                //скидываем состояние выбранной ячейки на обычное
                inHandItemInd = 0;
                inHandGO.GetComponent<InvInHandScript>().setItemImage(0);
                inHandGO.GetComponent<InvInHandScript>().setAmount(0);
                cellGO[cellSelectedInd].GetComponent<cellScript>().setState(2);
                cellSelectedInd = -1;
            }
            else
            {
                if (cellSelectedInd != -1)//если была выбраны какая либо ячейка
                {
                    //скидываем состояние выбранной ячейки на обычное
                    inHandItemInd = 0;
                    inHandGO.GetComponent<InvInHandScript>().setItemImage(0);
                    inHandGO.GetComponent<InvInHandScript>().setAmount(0);
                    cellGO[cellSelectedInd].GetComponent<cellScript>().setState(2);
                }

                cellSelectedInd = _cellInd;
                //активируем новую ячейку
                inHandItemInd = cellState[cellSelectedInd];
                inHandGO.GetComponent<InvInHandScript>().setItemImage(cellState[cellSelectedInd]);
                inHandGO.GetComponent<InvInHandScript>().setAmount(itemAmount[cellSelectedInd]);
                cellGO[cellSelectedInd].GetComponent<cellScript>().setState(1);
            }


        }
    }

    #region upDown in game

    /// <summary>
    /// Hides the same four objects that showUpDownOnShowCanvasPanel and showInHand turn back on.
    /// </summary>
    public void hideUpDownOnShowCanvasPanel()
    {
        sitUpGO.SetActive(false);
        sitUpBtn.SetActive(false);
        hintBtnGo.SetActive(false);
        hintBtnSkinContGo.SetActive(false);
    }

    public void showUpDownOnShowCanvasPanel()
    {
        sitUpGO.SetActive(true);
        sitUpBtn.SetActive(true);
        hintBtnGo.SetActive(true);
        hintBtnSkinContGo.SetActive(true);
    }
    #endregion

    #region EventsSubscribe
    //EventListeners

    //subscribe
    void OnEnable()
    {
        // Listeners are added here and removed in OnDisable with the same delegates, so a disabled
        // manager doesn't react to the up/down events.
        EventManager.StartListening(MyEventsNames.SHOW_UP, ShowUpListener);
        EventManager.StartListening(MyEventsNames.SHOW_DOWN, ShowDownListener);
        EventManager.StartListening(MyEventsNames.HIDE_UP_DOWN, HideUpDownListener);

    }

    void OnDisable()
    {
        EventManager.StopListening(MyEventsNames.SHOW_UP, ShowUpListener);
        EventManager.StopListening(MyEventsNames.SHOW_DOWN, ShowDownListener);
        EventManager.StopListening(MyEventsNames.HIDE_UP_DOWN, HideUpDownListener);

    }




    //Player Sited

    public void ShowUpListener(string _s, bool isHeroMadeEvent)
    {
        shoUpBtn();
    }

    public void ShowDownListener(string _s, bool isHeroMadeEvent)
    {
        shoDownBtn();
    }
    public void HideUpDownListener(string _s, bool isHeroMadeEvent)
    {
        hideUpDownBtn();

    }

    #endregion



    #region btn upDowm scripts
    /// <summary>
    /// At most one of the two skins is visible at a time, and hideUpDownBtn hides both.
    /// </summary>
    private void shoUpBtn()
    {
        downBtnSkinGO.SetActive(false);
        upBtnSkinGO.SetActive(true);
    }
    private void shoDownBtn()
    {
        downBtnSkinGO.SetActive(true);
        upBtnSkinGO.SetActive(false);
    }
    private void hideUpDownBtn()
    {
        downBtnSkinGO.SetActive(false);
        upBtnSkinGO.SetActive(false);
    }
    public void upDownPressed()
    {

        // Sent with true, unlike pause and resume, so listeners receive it as a hero-made event.
        EventManager.TriggerEvent(MyEventsNames.UP_DOWN_PRESSED, true); 
        SoundManager.PlaySound(12);
    }

    #endregion




    /// <summary>
    /// Only alpha changes. Color is a struct, so each value is read, edited and written back. This
    /// covers six HUD images and the count text, and hud 0.5 makes all of them half transparent
    /// while keeping their RGB.
    /// </summary>
    public void setAlphaHud(float hud)
    {
       
        Color col = sitHudGo.GetComponent<Image>().color;
        col.a = hud;
        sitHudGo.GetComponent<Image>().color = col;

        col = upHudGo.GetComponent<Image>().color;
        col.a = hud;
        upHudGo.GetComponent<Image>().color = col;

        col = hintFonHudGo.GetComponent<Image>().color;
        col.a = hud;
        hintFonHudGo.GetComponent<Image>().color = col;

        col = inHandFonHudGo.GetComponent<Image>().color;
        col.a = hud;
        inHandFonHudGo.GetComponent<Image>().color = col;

        col = stickBackHugGo.GetComponent<Image>().color;
        col.a = hud;
        stickBackHugGo.GetComponent<Image>().color = col;

        col = stickHandleHugGo.GetComponent<Image>().color;
        col.a = hud;
        stickHandleHugGo.GetComponent<Image>().color = col;

        col = itemAmountHudGo.color;
        col.a = hud;
        itemAmountHudGo.color = col;

    }



}
