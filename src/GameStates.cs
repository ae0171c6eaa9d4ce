/*
 * Keeps one integer per gameStates member for the current save slot, read from PlayerPrefs under
 * the member name followed by the slot number, with 1 as the default. setGameStateValue writes a
 * value, can save it, and broadcasts the state's index through EventManager; setTempGameStateValue
 * and setPrevGameStateValue swap a temporary value in and out without saving or broadcasting. Hero
 * position, posture and alive flag, and enemy positions and types, go to PlayerPrefs under key
 * prefixes that also end in the slot number. initStatesOnCurrGameSlot has to run before Update or
 * any state getter or setter, because gameStatesValue and debugVal stay null until it does.
 */
using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// Serializable so the public debugVal array of these entries appears in the Unity inspector.
/// </summary>
[System.Serializable]
public class tempValToDebug
{
    public int val;
    public string name;
}


/// <summary>
/// propValue is the live value, and prevValue keeps what setTempGameStateValue replaced; both meet
/// the 1-based state numbering, where 1 is the default.
/// </summary>
public class GameStateValue
{
    public int propValue;
    public string propName;
    public int prevValue = 1;
}

/// <summary>
/// sitOrStand and isAlive start at 1; setHeroPos stores isAlive as 1 or 0.
/// </summary>
public class HeroPosition //Класс описывает позицию героя
{
    public float posX;
    public float posY;
    public float posZ;
    public int sitOrStand = 1;
    public int isAlive = 1;
}


/// <summary>
/// getEnemieName picks entries whose isEmpty is 0, the value every new entry starts with.
/// </summary>
public class EnemiePosition
{
    public int isEmpty;
    public string enemieName;
    public int enemieType;
    public float enemiePosX;
    public float enemiePosY;
    public float enemiePosZ;
}

[System.Serializable]
public class StateValue
{
    public int value;
    public bool actState;
    public int sound;
    public float actionDelay;
}


public class GameStates : MonoBehaviour {
	/// <summary>
	/// Set by the first instance to run Awake.
	/// </summary>
	public static GameStates Instance;
	/// <summary>
	/// Each member's integer value indexes gameStatesValue and the matching row of
	/// gameStateComment, and its name plus the slot number forms its PlayerPrefs key. Renaming a
	/// member therefore loses its saved values, and reordering shifts the comment rows. The 118
	/// members match the 118 comment rows; for example kranState is 57, and row 57 describes its
	/// five values.
	/// </summary>
	public enum gameStates
	{
		doorStete1,
		doorStete2, 
		doorStete3,
		doorStete4,
		doorStete5,
		doorStete6,
		doorStete7,
		doorStete8,
		doorStete9,
		doorStete10,
		doorStete11,
		doorStete12,
		doorStete13,
		doorStete14,
		doorStete15,
		doorStete16,
		doorStete17,
		doorStete18,
		doorStete19,
		doorStete20,
		doorStete21,
		doorStete22,
		doorStete23,
		doorStete24,
		doorStete25,
		doorStete26,
		doorStete27,
		doorStete28,
		doorStete29,
		doorStete30,
		doorStete31,
		doorStete32,
		doorStete33,
		doorStete34,
		doorStete35,
		doorStete36,
		doorStete37,
		doorStete38,
		matrac_1,
		hleb_1,
		reshetka1_1,
		showPanelKniga1,
		detal3State,
		showPanelKniga2,
		showPanelKniga3,
        yashik3krutilki_Tumba4_Door2,
        sunduk3_otv,
        shkaf1_antena,
		antenaState,
        yashikPyatnashki_Tumba4_Door3,
        Tumba1_Door_Richag,//открывает дверь2 с лампой
        richagDoor2_State,
		Tumba1_yash1_State,
		detal2State,
		krujkaState,
        Tumba_2_door2_gaechniuKluch, //открывает дверь 1 третьего уровня - для ключа
        gaechnKluchState,
        kranState,//состояние крана с водой в проходе 3
        kaminState,//состояние проходы закрываемого камином
        skelet1KaminState,//состояние скелета у камина
        sunduk2_key3,//нож, или ключ 3
        tvEkranState,
        Shkaf_Prohod2_State,//шкаф ведущий во второй проход
        canTakeKirka, //можно взять кирку(зелененькому хомячку можно скормит хлеб3, а он даст кирку)
        kirkaState ,
        shkafKamera2ZasovState ,
        skelet2_State,
        showPanelKniga4,
        stenaKirkaState,//стена с кирко-засовом
        sunduk5_detZvazda_State,
        fomkaState,
        yashikFomkaState,
        fireKillState,
        kolyaKillState,
        platformaKillState,
        Tumba4_Door1,//дверь открывается кирко-засовом
        Tumba4_Door4,//дверь навсегда закрыта
        otvertka_State,
        batareikaState,
        key2_State,
        alwaysYes,
        Tumba1_yash2_State,
        Tumba_2_door1,
        Tumba_2_door3,
        Tumba_2_door4,
        key3_State,
        tvYashikState,
        detTreug_State,
        sunduk1_detKvadrat_State,
        Tumba_3_door1,
        Tumba_3_door2,
        Tumba_3_door3,
        Tumba_3_door4,
        key4_State,
        shkaf2_State,
        Shkaf_Prohod_1_State,
        doskiState,//непроходимость камина,
        Panel3DetalsDet1,
        Panel3DetalsDet2,
        Panel3DetalsDet3,
        miniGameSvechiVint1,
        miniGameSvechiVint2,
        miniGameSvechiVint3,
        miniGameSvechiVint4,
        PanelKulonRotateScriptKulon1,
        PanelKulonRotateScriptKulon2,
        RotateLettersScriptzamokState,
        RotateLettersScriptcurrLetterState,
        balistatState,
        finialMiniGameSlot0State,
        finialMiniGameSlot1State,
        finialMiniGameSlot2State,
        finialMiniGameSlot3State,
        finialMiniGameText0State,
        finialMiniGameText1State,
        finialMiniGameText2State,
        finialMiniGameText3State,
        finialMiniGameKeyState
    }

    /// <summary>
    /// Appended in decimal to every key, so kranState in slot 2 is stored as "kranState2".
    /// </summary>
    private int currGameSlot = 0;
    
    private int gameStatesEnumLength;
    private GameStateValue[] gameStatesValue;
    /// <summary>
    /// setTempGameStateValue writes this into a state; it is static, so one value is shared by
    /// every instance.
    /// </summary>
    public static int tempGameStateValue = -1;//-1 - камера просто показывает обычную картинку
    /// <summary>
    /// Inspector mirror of gameStatesValue, refilled by Update each frame.
    /// </summary>
    public tempValToDebug[] debugVal;
    /// <summary>
    /// Read from PlayerPrefs in initStatesOnCurrGameSlot and GetEnemiesCount, raised by
    /// setEnemiePos and lowered by removeEnemie, each time written back under enemieCountKey plus
    /// the slot.
    /// </summary>
    private int enemieCount = 0; 

    /// <summary>
    /// Cache for the hero getters, which overwrite a field only when its PlayerPrefs key exists and
    /// otherwise return what is already here.
    /// </summary>
    private HeroPosition heroPos = new HeroPosition();
    /// <summary>
    /// Hero keys are the prefix plus the slot number, as "heroIsAlive_key0" for slot 0.
    /// </summary>
    private string heroSitOrStand_key = "heroSitOrStand_key";
    private string heroIsAlive_key    = "heroIsAlive_key";
    private string heroPosKey_x       = "heroPosKey_x";
    private string heroPosKey_y = "heroPosKey_y";
    private string heroPosKey_z = "heroPosKey_z";

    private string enemieCountKey = "enemieCountKey";
    /// <summary>
    /// Enemy position and type keys are the prefix, then the enemy's name, then the slot number.
    /// </summary>
    private string enemiePosKey_x = "enemiePosKey_x";
    private string enemiePosKey_y = "enemiePosKey_y";
    private string enemiePosKey_z = "enemiePosKey_z";
    private string enemieTypeKey  = "enemieTypeKey";
    private string enemieNameKey  = "enemieNameKey";

    /// <summary>
    /// Filled only through setEnemiePos here; initStatesOnCurrGameSlot empties it rather than
    /// loading it from PlayerPrefs.
    /// </summary>
    private List<EnemiePosition> enemiePosAr = new List<EnemiePosition>(); //Массив с позициями наших врагов

    /// <summary>
    /// A later instance returns and leaves Instance pointing at the first.
    /// </summary>
    void Awake()
    {
        if(!Instance)
            Instance = this;
        else 
            return;
    }

    void Start()
    {
    }

    /// <summary>
    /// Row n lists, in order, the meanings of values 1, 2, ... of the state whose enum value is n;
    /// rows holding one empty string have no description.
    /// </summary>
    public static string[][] gameStateComment = new string[][]
    {
        /*0*/   new string[3]{"1 - заблокирована(нужен ключ) ", "2 - разблокирована (можно открывать) ", "3 - открыта "}, 
        /*1*/   new string[5]{"1 - рычаг не вставлен", "2 - рычаг вставлен(дверь закрыта)", "3 - дверь открыта(рычаг поднят)",   "4 -дверь закрыта(рычаг опущен) " , "5 - дверь выбита бабайкой" }, 
        /*2*/   new string[3]{"1 - дверь закрыта(рычаг опущен)", "2 - дверь открыта(рычаг поднят)" , "3 - дверь выбита бабайкой"},
        /*3*/   new string[3]{"1 - дверь закрыта(рычаг опущен)", "2 - дверь открыта(рычаг поднят)" , "3 - дверь выбита бабайкой"},
        /*4*/   new string[3]{"1 - дверь закрыта(рычаг опущен)", "2 - дверь открыта(рычаг поднят)" , "3 - дверь выбита бабайкой"},
        /*5*/   new string[2]{"1 - закрыта" , "2 - открыта" },
        /*6*/   new string[2]{"1 - закрыта" , "2 - открыта" },
        /*7*/   new string[2]{"1 - закрыта" , "2 - открыта" },
        /*8*/   new string[2]{"1 - дверь закрыта(рычаг влево)" , "2 - дверь открыта(рычаг вправо)" },
        /*9*/   new string[2]{"1 - закрыта" , "2 - открыта" },
        /*10*/  new string[2]{"1 - закрыта" , "2 - открыта" },
        /*11*/  new string[3]{"1 - дверь закрыта(рычаг опущен)", "2 - дверь открыта(рычаг поднят)" , "3 - дверь выбита бабайкой"},
        /*12*/  new string[2]{"1 - закрыта" , "2 - открыта" },
        /*13*/  new string[3]{"1 - дверь закрыта(рычаг опущен)", "2 - дверь открыта(рычаг поднят)" , "3 - дверь выбита бабайкой"},
        /*14*/  new string[2]{"1 - закрыта" , "2 - открыта" },
        /*15*/  new string[2]{"1 - закрыта" , "2 - открыта" },
        /*16*/  new string[3]{"1 - главный выход закрыт(заблокирован)", "2- разблокирован можно открывать", "3 - главный выход открыт" },
        /*17*/  new string[2]{"1 - закрыта" , "2 - открыта" },
        /*18*/  new string[2]{"1 - закрыта" , "2 - открыта" },
        /*19*/  new string[2]{"1 - закрыта" , "2 - открыта" },
        /*20*/  new string[2]{"1 - закрыта" , "2 - открыта" },
        /*21*/  new string[2]{"1 - закрыта" , "2 - открыта" },
        /*22*/  new string[3]{"1 - дверь закрыта(рычаг опущен)", "2 - дверь открыта(рычаг поднят)" , "3 - дверь выбита бабайкой"},
        /*23*/  new string[2]{"1 - закрыта(вентиляшка_2x1)" , "2 - открыта(вентиляшка_2x1)" },
        /*24*/  new string[2]{"1 - закрыта(вентиляшка_2x2)" , "2 - открыта(вентиляшка_2x2)" }, 
        /*25*/  new string[2]{"1 - закрыта" , "2 - открыта" },
        /*26*/  new string[2]{"1 - закрыта" , "2 - открыта" },
        /*27*/  new string[3]{"1 - заблокирована(засов есть) ", "2 - разблокирована (засов убран) ", "3 - открыта "},
        /*28*/  new string[2]{"1 - закрыта" , "2 - открыта" },
        /*29*/  new string[2]{"1 - закрыта" , "2 - открыта" },
        /*30*/  new string[2]{"1 - закрыта" , "2 - открыта" },
        /*31*/  new string[2]{"1 - проход камин закрыт" , "2 - проход камин открыт" },
        /*32*/  new string[2]{"1 - закрыта" , "2 - открыта" },
        /*33*/  new string[2]{"1 - закрыта(вентиляшка_1x1)" , "2 - открыта(вентиляшка_1x1)" },
        /*34*/  new string[2]{"1 - закрыта" , "2 - открыта" },
        /*35*/  new string[2]{"1 - закрыта" , "2 - открыта" },
        /*36*/  new string[2]{"1 - закрыта" , "2 - открыта" },
        /*37*/  new string[2]{"1 - закрыта(вентиляшка_1x2)" , "2 - открыта(вентиляшка_1x2)" },
        /*38*/  new string[3]{"1 - закрыт" , "2 - открыт" ,"3 - взяли нож"},
        /*39*/  new string[3]{"1 - закрыт" , "2 - открыт" ,"3 - взяли ключ"},
        /*40*/  new string[3]{"1 -закрыта на замок" , "2 - открыт замок(решетка в закр положении)" ,"3 - в окрытом положении"},
        /*41*/  new string[1]{"1 - всегда можно показывать"},
        /*42*/  new string[2]{"1 - не брали" , "2 - взяли" },
        /*43*/  new string[1]{"1 - всегда можно показывать"},
        /*44*/  new string[1]{"1 - всегда можно показывать"},
        /*45*/  new string[4]{"1 - замок закрыт(крутилки не собрали)" , "2 - закрыт(игру собрали)" , "3 - открыт", "4 - закрыт"},
        /*46*/  new string[4]{"1 - замок закрыт(миниигру не собрали)" , "2 - закрыт(игру собрали)", "3 - открыт", "4 - закрыт"},
        /*47*/  new string[4]{"1 -  замок закрыт(нужен key2)" , "2 - открыли замок", "3 - шкаф в открытом положении", "4 - шкаф в закрытом положении"},
        /*48*/  new string[2]{"1 - не брали" , "2 - взяли" },
        /*49*/  new string[4]{"1 - замок закрыт(пятнашки не собрали)" , "2 - закрыт(игру собрали)" , "3 - открыт", "4 - закрыт"},
        /*50*/  new string[4]{"1 -  замок закрыт(нужно собрать panelRotateLetters)" , "2 - открыли замок", "3 - дверца в открытом положении", "4 - дверца в закрытом положении"},
        /*51*/  new string[2]{"1 - не брали" , "2 - взяли" },
        /*52*/  new string[2]{"1 - закрыт" , "2 - открыт" },
        /*53*/  new string[2]{"1 - не брали" , "2 - взяли" },
        /*54*/  new string[2]{"1 - не брали" , "2 - взяли" },
        /*55*/  new string[4]{"1 - закрыт(замок не собрали)" , "2 - закрыт(игру собрали)" , "3 - открыт", "4 - закрыт"},
        /*56*/  new string[2]{"1 - не брали" , "2 - взяли" },
        /*57*/  new string[5]{"1 - на старом месте" , "2 - скрутили" , "3 - поставили на новое место", "4 - включили воду", "5 - набрали воду(взяли полную кружку, выключили воду)"},
        /*58*/  new string[4]{"1 - горит(проход закрыт)" , "2 - потушили(проход закрыт)", "3 - открыли проход", "4 - закрыли проход " },
        /*59*/  new string[3]{"1 - лежит" , "2 - предлагает кулон", "3 - взяли кулон"},
        /*60*/  new string[4]{"1 - закрыт(замок не собрали)" , "2 - закрыт(замок собрали)" , "3 - открыт", "4 - закрыт"},
        /*61*/  new string[2]{"1 - нет антенны(показывает помехи)" , "2 - вставили антенну(показывает картинку)" },
        /*62*/  new string[4]{"1 - закрыт(PanelKulonRotate не собрали)" , "2 - закрыт(PanelKulonRotate собрали)" , "3 - открыт", "4 -закрыт"},
        /*63*/  new string[1]{"не используем эту переменную"},
        /*64*/  new string[2]{"1 - не брали" , "2 - взяли" },
        /*65*/  new string[1]{"не используем засов"},
        /*66*/  new string[3]{"1 - лежит" , "2 - предлагает круг", "3 - показывает на проход(круг взяли)"},
        /*67*/  new string[1]{"1 - всегда можно показывать"},
        /*68*/  new string[2]{"1 - стоит" , "2 - сломали" },
        /*69*/  new string[6]{"1 - закрыт(замок не собрали)" , "2 - закрыт(замок собрали)", "3 - открыт(звезду не взяли)" , "4 - открыт (звезду взяли)", "5 - закрыт", "6 - открыт"},
        /*70*/  new string[2]{"1 - не брали" , "2 - взяли" },
        /*71*/  new string[2]{"1 - закрыт" , "2 - сломали"},
        /*72*/  new string[2]{"1 - можно активировать" , "2 - нельзя активироваит(оно активно, надо подождать пока закончит действовать)"},
        /*73*/  new string[2]{"1 - можно активировать" , "2 - нельзя активироваит(оно активно, надо подождать пока закончит действовать)"},
        /*74*/  new string[2]{"1 - можно активировать" , "2 - нельзя активироваит(оно активно, надо подождать пока закончит действовать)"},
        /*75*/  new string[2]{"1 - дверца закрыта" , "2 - дверца открыта"},
        /*76*/  new string[2]{"1 - дверца закрыта" , "2 - дверца открыта"},
        /*77*/  new string[2]{"1 - не брали" , "2 - взяли"},
        /*78*/  new string[2]{"1 - не брали" , "2 - взяли"},
        /*79*/  new string[2]{"1 - не брали" , "2 - взяли"},
        /*80*/  new string[1]{"1 - всегда такое состояние, чтобы показывать панельки"},
        /*81*/  new string[2]{"1 - закрыт" , "2 - открыт" },
        /*82*/  new string[2]{"1 - закрыт" , "2 - открыт" },
        /*83*/  new string[2]{"1 - закрыт" , "2 - открыт" },
        /*84*/  new string[2]{"1 - закрыт" , "2 - открыт" },
        /*85*/  new string[2]{"1 - не брали" , "2 - взяли"},
        /*86*/  new string[6]{"1 - заблокирован(PanelTV не собрали)" , "2 - закрыт(PanelTV собрали)" , "3 - открыт(kulon2 лежит)", "4 - открыт(kulon2 взяли)", "5 - закрыт", "6 - открыт без кулона"},
        /*87*/  new string[2]{"1 - не брали" , "2 - взяли"},
        /*88*/  new string[5]{"1 - закрыт(квадрат лежит)" , "2 - открыт(квадрат лежит)", "3 - открыт (квадрат взяли)" , "4 - закрыт(нет квадрата)" , "5 - открыт(нет квадрата)" },
        /*89*/  new string[2]{"1 - закрыт" , "2 - открыт" },
        /*90*/  new string[2]{"1 - закрыт" , "2 - открыт" },
        /*91*/  new string[2]{"1 - закрыт" , "2 - открыт" },
        /*92*/  new string[2]{"1 - закрыт" , "2 - открыт" },
        /*93*/  new string[2]{"1 - не брали" , "2 - взяли"},
        /*94*/  new string[4]{"1 -  замок закрыт(нужен key4)" , "2 - открыли замок", "3 - шкаф в открытом положении", "4 - шкаф в закрытом положении"},
        /*95*/  new string[2]{"1 - закрыт" , "2 - открыт"},
        /*96*/  new string[2]{"1 - сверху" , "2 - упали" },
        /*97*/  new string[1]{""},
        /*98*/  new string[1]{""},
        /*99*/  new string[1]{""},
        /*100*/ new string[1]{""},
        /*101*/ new string[1]{""},
        /*102*/ new string[1]{""},
        /*103*/ new string[1]{""},
        /*104*/ new string[1]{""},
        /*105*/ new string[1]{""},
        /*106*/ new string[1]{""},
        /*107*/ new string[1]{""},
        /*108*/ new string[2]{"1 - не заряжена" , "2 - заряжена" },
        /*109*/ new string[1]{""},
        /*110*/ new string[1]{""},
        /*111*/ new string[1]{""},
        /*112*/ new string[1]{""},
        /*113*/ new string[1]{""},
        /*114*/ new string[1]{""},
        /*115*/ new string[1]{""},
        /*116*/ new string[1]{""},
        /*117*/ new string[1]{""},
    };

	public void initStatesOnCurrGameSlot(int _currGameSlot)
	{
        Debug.Log("INITGameStates");
        currGameSlot = _currGameSlot;
    	// Sizes both arrays from the enum, 118 entries here, so adding a member grows them without
    	// further changes.
    	gameStatesEnumLength = System.Enum.GetValues(typeof(GameStates.gameStates)).Length;
    	gameStatesValue = new GameStateValue[gameStatesEnumLength];
    	debugVal        = new tempValToDebug[gameStatesEnumLength];

    	for (int i = 0; i < gameStatesEnumLength ; i++)
    	{
    		gameStatesValue[i] = new GameStateValue();
    		// For example, kranState with slot 0 reads "kranState0"; with no such key its value
    		// starts at 1.
    		string tkey = System.Enum.GetName(typeof(gameStates), i) + currGameSlot.ToString();
    		gameStatesValue[i].propName = tkey;
    		if (PlayerPrefs.HasKey(tkey))
    		{
    			gameStatesValue[i].propValue = PlayerPrefs.GetInt(tkey);
    		}
    		else
    		{
    			gameStatesValue[i].propValue = 1;//по умолчанию значение 1
    		}
            Debug.Log(tkey + " " + i + " " + gameStatesValue[i].propValue);
    		// Gives debugVal one entry per state, the same length as gameStatesValue, which Update
    		// relies on.
    		debugVal[i] = new tempValToDebug();
    	}
        // The hero starts from its defaults and the enemy list empty, with the slot's stored count.
        heroPos = new HeroPosition();
        enemiePosAr.Clear();
        enemieCount = PlayerPrefs.GetInt(enemieCountKey + currGameSlot.ToString(), 0);
	}

    /// <summary>
    /// Clears state, hero and enemy count keys for the given slot; the enemies' position and type
    /// keys remain.
    /// </summary>
    public void deleteSlot(int slotInd)
    {
        // Only PlayerPrefs is touched and Save is not called; when slotInd is the current slot,
        // the in-memory values stay as they are until the next initStatesOnCurrGameSlot.
        int gameStatesEnumLength = System.Enum.GetValues(typeof(GameStates.gameStates)).Length;
        for (int i = 0; i < gameStatesEnumLength ; i++)
        {
            string tkey = System.Enum.GetName(typeof(gameStates), i) + slotInd.ToString();
            if (PlayerPrefs.HasKey(tkey))
            {
                PlayerPrefs.DeleteKey(tkey);
            }
        }
        string tkeyPos = heroPosKey_x + slotInd.ToString();
        if (PlayerPrefs.HasKey(tkeyPos))
        {
            PlayerPrefs.DeleteKey(tkeyPos);
        }
        tkeyPos = heroPosKey_y + slotInd.ToString();
        if (PlayerPrefs.HasKey(tkeyPos))
        {
            PlayerPrefs.DeleteKey(tkeyPos);
        }
        tkeyPos = heroPosKey_z + slotInd.ToString();
        if (PlayerPrefs.HasKey(tkeyPos))
        {
            PlayerPrefs.DeleteKey(tkeyPos);
        }
        // These three keys are deleted without a HasKey check, unlike the ones above.
        foreach (string key in new string[] { heroSitOrStand_key, heroIsAlive_key, enemieCountKey })
        {
            PlayerPrefs.DeleteKey(key + slotInd.ToString());
        }
    }


	/// <summary>
	/// Copies every state's key name and value into debugVal for viewing in the inspector.
	/// </summary>
	void Update ()
	{
		for(int i = 0; i < debugVal.Length; i++)
		{
			debugVal[i].name = gameStatesValue[i].propName;
			debugVal[i].val = gameStatesValue[i].propValue;
		}
	}

	/// <summary>
	/// Unlike initStatesOnCurrGameSlot, a missing key leaves the in-memory value as it was instead
	/// of resetting it to 1; no event is sent.
	/// </summary>
	public void loadGameStateValue(int _ind)
	{
		string tkey = System.Enum.GetName(typeof(gameStates), _ind) + currGameSlot.ToString();
		if (PlayerPrefs.HasKey(tkey))
		{
			gameStatesValue[_ind].propValue = PlayerPrefs.GetInt(tkey);
		}
	}

    /// <summary>
    /// _ind is a gameStates value cast to int; outside 0 to 117 the array access throws.
    /// </summary>
    public int getGameStateValue(int _ind)
    {
        return gameStatesValue[_ind].propValue;
    }

    /// <summary>
    /// Returns 1 until setTempGameStateValue has stored a value for this state.
    /// </summary>
    public int getPrevGameStateValue(int _ind)
    {
        return gameStatesValue[_ind].prevValue;
    }

	/// <summary>
	/// The steps run in order: store in memory, optionally write and flush PlayerPrefs, then
	/// trigger the event named by the index, such as "57" for kranState. Listeners therefore read
	/// the new value through getGameStateValue. The event fires even when _val equals the old
	/// value. With _needSave false the value lasts only until the next initStatesOnCurrGameSlot.
	/// </summary>
	public void setGameStateValue(int _ind, int _val, bool _needSave = true, bool isHeroMadeEvent = true)
	{
		gameStatesValue[_ind].propValue = _val;
		if(_needSave)
		{
			string tkey = System.Enum.GetName(typeof(gameStates), _ind) + currGameSlot.ToString();
			PlayerPrefs.SetInt(tkey, gameStatesValue[_ind].propValue);
			PlayerPrefs.Save();
		}
		EventManager.TriggerEvent(_ind.ToString(), isHeroMadeEvent);
	}

    /// <summary>
    /// The guard stops a second call from overwriting prevValue with the temporary value. Example:
    /// with value 3 and tempGameStateValue -1, the first call gives prev 3 and value -1, a second
    /// call changes nothing, and setPrevGameStateValue restores 3. Nothing is saved and no event
    /// fires.
    /// </summary>
    public void setTempGameStateValue(int _ind)
    {
        if(gameStatesValue[_ind].propValue != tempGameStateValue)
        {
            gameStatesValue[_ind].prevValue = gameStatesValue[_ind].propValue;
            gameStatesValue[_ind].propValue = tempGameStateValue;
        }
    }


    /// <summary>
    /// No save and no event; without an earlier setTempGameStateValue this writes prevValue's
    /// default of 1.
    /// </summary>
    public void setPrevGameStateValue(int _ind)
    {
        gameStatesValue[_ind].propValue = gameStatesValue[_ind].prevValue;
    }

    //Позиция Героя!!!!!!!**********************************************

    public void setHeroPos(Transform pos, bool _isAlive, int _sitOrStand = 1)
    {
        // Updates the cache and then writes all five hero keys, flushing once at the end.
        heroPos.sitOrStand = _sitOrStand;
        if (_isAlive) heroPos.isAlive = 1;
        else heroPos.isAlive = 0;

        heroPos.posX = pos.position.x;
        heroPos.posY = pos.position.y;
        heroPos.posZ = pos.position.z;
        // For slot 1 the keys are "heroSitOrStand_key1", "heroIsAlive_key1", "heroPosKey_x1" and
        // so on.
        string tkey = heroSitOrStand_key + currGameSlot.ToString();
        PlayerPrefs.SetInt(tkey, heroPos.sitOrStand);

        tkey = heroIsAlive_key + currGameSlot.ToString();
        PlayerPrefs.SetInt(tkey, heroPos.isAlive);

        tkey = heroPosKey_x + currGameSlot.ToString();
        PlayerPrefs.SetFloat(tkey, heroPos.posX);

        tkey = heroPosKey_y + currGameSlot.ToString();
        PlayerPrefs.SetFloat(tkey, heroPos.posY);

        tkey = heroPosKey_z + currGameSlot.ToString();
        PlayerPrefs.SetFloat(tkey, heroPos.posZ);

        PlayerPrefs.Save();
    }


    /// <summary>
    /// An axis with no stored key keeps the cached value, which is 0 right after
    /// initStatesOnCurrGameSlot.
    /// </summary>
    public Vector3 GetHeroPos()
    {
        Vector3 pos;
        string tkey = heroPosKey_x + currGameSlot.ToString();
        if (PlayerPrefs.HasKey(tkey))
            heroPos.posX = PlayerPrefs.GetFloat(tkey);
        tkey =  heroPosKey_y + currGameSlot.ToString();
        if (PlayerPrefs.HasKey(tkey))
            heroPos.posY = PlayerPrefs.GetFloat(tkey);
        tkey =  heroPosKey_z + currGameSlot.ToString();
        if (PlayerPrefs.HasKey(tkey))
            heroPos.posZ = PlayerPrefs.GetFloat(tkey);

        pos =  new Vector3(heroPos.posX, heroPos.posY, heroPos.posZ);
        return pos;
    }

    /// <summary>
    /// Returns 1 when nothing is stored for the slot, because initStatesOnCurrGameSlot resets the
    /// cache.
    /// </summary>
    public int GetHeroIsAlive()
    {
        string tkey = heroIsAlive_key + currGameSlot.ToString();
        if (PlayerPrefs.HasKey(tkey))
            heroPos.isAlive = PlayerPrefs.GetInt(tkey);
        return heroPos.isAlive;
    }

    /// <summary>
    /// Falls back to the cached value, 1 after initStatesOnCurrGameSlot, when the slot has no
    /// stored posture.
    /// </summary>
    public int GetHeroSitOrStand()
    {
        string tkey = heroSitOrStand_key + currGameSlot.ToString();
        if (PlayerPrefs.HasKey(tkey))
            heroPos.sitOrStand = PlayerPrefs.GetInt(tkey);
        return heroPos.sitOrStand;
    }

    //Врагов надо запоминать***************/////////
    public string setEnemiePos(string _name, Transform pos, int _type) 
    {
        // An empty _name registers a new enemy and generates its name; any other name updates the
        // entry already listed under it.
        string tName = _name;
        string tkeyTemp;
        if( tName == string.Empty )
        {
            enemiePosAr.Add(new EnemiePosition());
            // Example: the third new enemy in slot 1 gets "enemieNameKey" + "2" + "1" =
            // "enemieNameKey21".
            // A number still used by a listed enemy is skipped, so names stay unique after a removal.
            int tNum = enemieCount;
            while (enemiePosAr.Exists(e => e.enemieName == enemieNameKey + tNum.ToString() + currGameSlot.ToString())) tNum++;
            tName = enemieNameKey + tNum.ToString() + currGameSlot.ToString(); //придумали имя только для сохранения в PlayerPrefabs и в массиве
            // The entry just appended is the last one, so the new name goes there.
            enemiePosAr[enemiePosAr.Count - 1].enemieName = tName;
            // The count rises after the name is chosen, so the next new enemy starts its search
            // from the next number.
            enemieCount++;

            // Written here but flushed only by the Save at the end of the method.
            tkeyTemp = enemieCountKey + currGameSlot.ToString();
            PlayerPrefs.SetInt(tkeyTemp, enemieCount);
        }

        // The first entry with this name wins; a newly added enemy is found at the end of the
        // list.
        int tempInd = 0;
        for (int i = 0; i < enemiePosAr.Count; i++)
        {
            if( enemiePosAr[i].enemieName == tName)
            {
                tempInd = i;
                break;
            }    
        }
        EnemiePosition tenP = enemiePosAr[tempInd];

        tenP.enemiePosX = pos.position.x;
        tenP.enemiePosY = pos.position.y;
        tenP.enemiePosZ = pos.position.z;
        tenP.enemieType = _type; //выбранный тип врага(т.е из чего состоит враг в префабе)


        // The slot number appears twice in these keys: "enemiePosKey_x" + "enemieNameKey21" + "1"
        // for the example enemy above.
        tkeyTemp = enemiePosKey_x + tenP.enemieName + currGameSlot.ToString();
        PlayerPrefs.SetFloat(tkeyTemp, tenP.enemiePosX);

        tkeyTemp = enemiePosKey_y + tenP.enemieName + currGameSlot.ToString();
        PlayerPrefs.SetFloat(tkeyTemp, tenP.enemiePosY);

        tkeyTemp = enemiePosKey_z + tenP.enemieName + currGameSlot.ToString();
        PlayerPrefs.SetFloat(tkeyTemp, tenP.enemiePosZ);

        tkeyTemp  = enemieTypeKey + tenP.enemieName + currGameSlot.ToString();
        // The int type goes through SetFloat, so it is stored as a float key and must be read back
        // with GetFloat.
        PlayerPrefs.SetFloat(tkeyTemp, tenP.enemieType);
        
        PlayerPrefs.Save();
        // Callers keep this name and pass it back to update the same enemy later.
        return tName;
    }

    /// <summary>
    /// Only the first entry with this name is removed; its position and type keys stay in
    /// PlayerPrefs. An unknown name changes nothing.
    /// </summary>
    public void removeEnemie(string _name)
    {
        for (int i = 0; i < enemiePosAr.Count; i++)
        {
            if(enemiePosAr[i].enemieName == _name)
            {
                enemiePosAr.RemoveAt(i);
                enemieCount--;
                string tkey = enemieCountKey + currGameSlot.ToString();
                PlayerPrefs.SetInt(tkey, enemieCount);
                PlayerPrefs.Save();
                break;
            }
        }
    }

    /// <summary>
    /// Re-reads the stored count, replacing the in-memory one; a slot with no key gives 0.
    /// </summary>
    public int GetEnemiesCount()
    {
        string tkey = enemieCountKey + currGameSlot.ToString();
        if (PlayerPrefs.HasKey(tkey))
            enemieCount = PlayerPrefs.GetInt(tkey);
        else enemieCount = 0;

        return enemieCount;
    }

    /// <summary>
    /// Returns the name of the first entry with isEmpty 0, or an empty string when the list is
    /// empty.
    /// </summary>
    public string getEnemieName()
    {
        string _name = string.Empty;
        for (int i = 0; i < enemiePosAr.Count; i++)
        {
            if(enemiePosAr[i].isEmpty == 0)
            {
                _name = enemiePosAr[i].enemieName;
                break;
            }
        }
        return _name; 
    }
}
