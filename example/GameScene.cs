/*
 * Builds the game's object hierarchy in code and wires every component field by hand before
 * anything runs. `build` creates the static `root` and a hidden `prefabs` holder. It adds the
 * manager components, lets `buildHud`, `buildConfig`, `buildHints` and `buildDiary` fill in their
 * parts, then sets up the purchase, info, loading, main and daily-prize menus. The location is not
 * built then: `build` registers a factory for "scene1" with `Host`, and that factory's closure
 * keeps the arrow menu, inventory and puzzle panel for `buildLocation`. In the location, several
 * components on one button share an action ID and cover successive state ranges, and prop
 * components follow the same IDs.
 */
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

/// <summary>
/// The game's scenes, built in code as the engine would load them: everything is made and wired
/// under one inactive root, which is then activated. The first scene holds the managers, menus and
/// HUD; "scene1", the location, is loaded with a slot. World objects stand at screen pixels: the 3D
/// ones on the rows y = 300 and y = 150 (the ballista's line), the 2D ones on the row y = 450.
/// </summary>
public static class GameScene
{
    /// <summary>
    /// Replaced on each call of `build`; `Player.find` searches this tree before any loaded scene.
    /// </summary>
    public static GameObject root;
    /// <summary>
    /// Holds template objects: since it stays inactive, everything under it, such as the puzzle
    /// panel, stays hidden in the hierarchy.
    /// </summary>
    static GameObject prefabs;

    /// <summary>
    /// The local position is set after `SetParent`, so (x, y, z) are always offsets from the parent
    /// rather than kept world coordinates.
    /// </summary>
    static GameObject make(string name, Transform parent, float x = 0f, float y = 0f, float z = 0f)
    {
        GameObject go = new GameObject(name);
        go.transform.SetParent(parent);
        go.transform.localPosition = new Vector3(x, y, z);
        return go;
    }

    /// <summary>
    /// The new child sits at the parent's origin; callers reach its object or transform through the
    /// returned component.
    /// </summary>
    static T add<T>(string name, Transform parent) where T : Component
    {
        return make(name, parent).AddComponent<T>();
    }

    /// <summary>
    /// Returns the `GameObject` rather than the `Image`, because the fields it fills hold objects.
    /// </summary>
    static GameObject image(string name, Transform parent)
    {
        return add<Image>(name, parent).gameObject;
    }

    // A tappable 3D object, its box on the screen point (x, y).
    static GameObject world3d(string name, Transform parent, float x, float y)
    {
        GameObject go = make(name, parent, x, y, 10f);
        // The box is 40 by 40 in x and y and centred on the object, so a press at the object's own
        // position, as `Player.tap` sends, lands inside it.
        go.AddComponent<BoxCollider>().size = new Vector3(40f, 40f, 10f);
        return go;
    }

    /// <summary>
    /// Location buttons are placed 70 apart in x (50, 120, 190, ...), so their 40-wide boxes leave
    /// a 30-unit gap between neighbours.
    /// </summary>
    static Btn3d btn3d(string name, Transform parent, float x)
    {
        return world3d(name, parent, x, 300f).AddComponent<Btn3d>();
    }

    /// <summary>
    /// Unlike the 3D buttons at z = 10, these stay at z = 0 and get a 2D collider of the same 40 by
    /// 40 size.
    /// </summary>
    static Btn2d btn2d(string name, Transform parent, float x)
    {
        GameObject go = make(name, parent, x, 450f);
        go.AddComponent<BoxCollider2D>().size = new Vector2(40f, 40f);
        return go.AddComponent<Btn2d>();
    }

    /// <summary>
    /// No controller is assigned here; callers fetch the `Animator` with `GetComponent` to store it
    /// in their fields.
    /// </summary>
    static GameObject animated(string name, Transform parent)
    {
        GameObject go = make(name, parent);
        go.AddComponent<Animator>();
        return go;
    }

    /// <summary>
    /// Builds and activates the scene; the engine's first frame runs the Start messages.
    /// </summary>
    public static GameObject build()
    {
        root = new GameObject("Scene");
        // Components added to an inactive object do not get Awake or OnEnable until it is
        // activated, so every field below is set before any of that code runs.
        root.SetActive(false);
        Transform r = root.transform;
        prefabs = make("Prefabs", r);
        // Deactivated after being parented, so activating `root` later still leaves this subtree
        // hidden.
        prefabs.SetActive(false);
        // Shared by the HUD, hints and all four purchase menus; `Resources.Load` gives null when
        // no such asset exists.
        TextDataSO textData = Resources.Load<TextDataSO>("textData");

        // These four managers get no fields set here.
        add<EventManager>("EventManager", r);
        add<GameSettings>("GameSettings", r);
        add<GameStates>("GameStates", r);
        add<Items>("Items", r);

        SoundManager sound = add<SoundManager>("SoundManager", r);
        // Effects play from the manager's own object and music from a separate child, so the two
        // `AudioSource`s are distinct.
        sound.soundSource = sound.gameObject.AddComponent<AudioSource>();
        sound.musicSource = add<AudioSource>("music", sound.transform);

        PlayFabManager account = add<PlayFabManager>("PlayFabManager", r);
        // Starting counts are in place before activation, so the component's own startup code
        // already sees them.
        account.coinsCount = 200;
        account.hintsCount = 2;
        account.arrowCount = 3;
        account.livesCount = 5;
        account.timeToAddLive = 600;
        account.timeToDecWaitOnRewardVideo = 600;
        add<SocialManager>("SocialManager", r);
        add<AdsManager>("AdsManager", r);
        add<InAppPurchaseManager>("InAppPurchaseManager", r);

        // The HUD must be built before the config, because `buildConfig` reads
        // `inventory.joystickGO`.
        InventoryManager inventory = buildHud(r, textData);
        MenoConfig config = buildConfig(r, inventory);
        buildHints(r, textData);
        buildDiary(r);

        // Each purchase menu follows one pattern: an `Animator` on the menu object, the shared
        // `textData`, and one child per `Text` field, all at the menu's origin.
        MenuGetArrowScript arrowMenu = add<MenuGetArrowScript>("MenuGetArrow", r);
        arrowMenu.gameObject.AddComponent<Animator>();
        arrowMenu.textData = textData;
        // `p` is reused as the parent for each menu in turn.
        Transform p = arrowMenu.transform;
        arrowMenu.price1 = add<Text>("arrowPrice1", p);
        arrowMenu.price2 = add<Text>("arrowPrice2", p);
        arrowMenu.price3 = add<Text>("arrowPrice3", p);
        arrowMenu.count1 = add<Text>("arrowCount1", p);
        arrowMenu.count2 = add<Text>("arrowCount2", p);
        arrowMenu.count3 = add<Text>("arrowCount3", p);
        arrowMenu.worldRemoveAds3 = add<Text>("arrowRemoveAds3", p);
        arrowMenu.coinsTextGO = add<Text>("arrowMenuCoins", p);
        arrowMenu.arrowCountText = add<Text>("arrowMenuArrows", p);

        MenuGetCoinsScript coinsMenu = add<MenuGetCoinsScript>("MenuGetCoins", r);
        coinsMenu.gameObject.AddComponent<Animator>();
        coinsMenu.textData = textData;
        p = coinsMenu.transform;
        coinsMenu.price1 = add<Text>("coinsPrice1", p);
        coinsMenu.price2 = add<Text>("coinsPrice2", p);
        coinsMenu.price3 = add<Text>("coinsPrice3", p);
        coinsMenu.count1 = add<Text>("coinsCount1", p);
        coinsMenu.count2 = add<Text>("coinsCount2", p);
        coinsMenu.count3 = add<Text>("coinsCount3", p);
        coinsMenu.worldRemoveAds1 = add<Text>("coinsRemoveAds1", p);
        coinsMenu.worldRemoveAds2 = add<Text>("coinsRemoveAds2", p);
        coinsMenu.worldRemoveAds3 = add<Text>("coinsRemoveAds3", p);
        coinsMenu.coinsTextGO = add<Text>("coinsMenuCoins", p);

        MenuGetHintsScript hintsMenu = add<MenuGetHintsScript>("MenuGetHints", r);
        hintsMenu.gameObject.AddComponent<Animator>();
        hintsMenu.textData = textData;
        p = hintsMenu.transform;
        hintsMenu.addCount1 = add<Text>("hintsAdd1", p);
        hintsMenu.addCount2 = add<Text>("hintsAdd2", p);
        hintsMenu.addCount3 = add<Text>("hintsAdd3", p);
        hintsMenu.worldHints1 = add<Text>("hintsWord1", p);
        hintsMenu.worldHints2 = add<Text>("hintsWord2", p);
        hintsMenu.worldRemoveAds1 = add<Text>("hintsRemoveAds1", p);
        hintsMenu.worldRemoveAds2 = add<Text>("hintsRemoveAds2", p);
        hintsMenu.worldRemoveAds3 = add<Text>("hintsRemoveAds3", p);
        hintsMenu.price1 = add<Text>("hintsPrice1", p);
        hintsMenu.price2 = add<Text>("hintsPrice2", p);
        hintsMenu.price3 = add<Text>("hintsPrice3", p);
        hintsMenu.hintsCountText = add<Text>("hintsMenuCount", p);
        hintsMenu.infinityHintsIMageGO = image("hintsInfinity", p);

        MenuGetLivesScript livesMenu = add<MenuGetLivesScript>("MenuGetLives", r);
        livesMenu.gameObject.AddComponent<Animator>();
        livesMenu.textData = textData;
        p = livesMenu.transform;
        livesMenu.price1 = add<Text>("livesPrice1", p);
        livesMenu.price2 = add<Text>("livesPrice2", p);
        livesMenu.price3 = add<Text>("livesPrice3", p);
        livesMenu.countRewardVideo = add<Text>("livesRewardVideo", p);
        livesMenu.count1 = add<Text>("livesCount1", p);
        livesMenu.count2 = add<Text>("livesCount2", p);
        livesMenu.worldRemoveAds1 = add<Text>("livesRemoveAds1", p);
        livesMenu.worldRemoveAds2 = add<Text>("livesRemoveAds2", p);
        livesMenu.worldRemoveAds3 = add<Text>("livesRemoveAds3", p);
        livesMenu.livesCountGO = add<Text>("livesMenuCount", p);
        livesMenu.timeToAddLives = add<Text>("livesTimeToAdd", p);
        livesMenu.btnRewardGo = make("livesBtnReward", p);
        // The slots container sits 100 above the menu's origin, and the reward slot is nested
        // inside it.
        livesMenu.contSlotsGo = make("livesSlots", p, 0f, 100f);
        livesMenu.slotRewardGo = make("livesSlotReward", livesMenu.contSlotsGo.transform);

        MenuInfoScript info = add<MenuInfoScript>("MenuInfo", r);
        info.gameObject.AddComponent<Animator>();
        info.gdprContGO = make("gdprCont", info.transform);

        LoadingAnimScript loading = add<LoadingAnimScript>("loadingAnim", r);
        // Three rings on one object, turning at speeds 2, 4 and 6.
        loading.rObjGO1 = make("loadingRing1", loading.transform);
        loading.rObjGO2 = make("loadingRing2", loading.transform);
        loading.rObjGO3 = make("loadingRing3", loading.transform);
        loading.speed1 = 2f;
        loading.speed2 = 4f;
        loading.speed3 = 6f;

        MenuMain menu = add<MenuMain>("MenuMain", r);
        menu.menuPanelGO = make("menuPanel", menu.transform);
        menu.LocationPanelCanvasContainer = make("LocationPanelCanvasContainer", menu.transform);
        // Only the hints and coins menus are linked to the main menu here; the daily-prize menu is
        // linked after it is made.
        menu.getHintsMenu = hintsMenu;
        menu.getCoinsMenu = coinsMenu;

        MenuDailyPrizeScript prize = add<MenuDailyPrizeScript>("MenuDailyPrize", r);
        prize.gameObject.AddComponent<Animator>();
        p = prize.transform;
        prize.s1Cloze = make("s1Cloze", p);
        prize.s2Cloze = make("s2Cloze", p);
        prize.s3Cloze = make("s3Cloze", p);
        prize.s1Open = make("s1Open", p);
        prize.s2Open = make("s2Open", p);
        prize.s3Open = make("s3Open", p);
        prize.coinsText = add<Text>("prizeCoins", p);
        prize.showAnimAnimator = add<Animator>("prizeShowAnim", p);
        // Linked after the prize's own fields are filled, since `menu` was created first.
        menu.dailyPrizeMenu = prize;

        // Kept under `prefabs`, so it is hidden; both the 3D and the 2D puzzle buttons point at
        // this one object.
        GameObject puzzle = make("puzzlePanel", prefabs.transform);
        puzzle.AddComponent<CanvasPanelBasic>();
        // The lambda captures this call's locals, so the location is built only when `Host` loads
        // "scene1" and uses the objects made here.
        Host.registerScene("scene1", () => buildLocation(arrowMenu, inventory, puzzle));

        // Activation comes last, so components wake up with all references already set.
        root.SetActive(true);
        return root;
    }

    static InventoryManager buildHud(Transform r, TextDataSO textData)
    {
        InventoryManager inventory = add<InventoryManager>("InventoryManager", r);
        // `root` sits at the origin, so HUD offsets count from (512, 288); for example, the
        // in-hand object's (400, -200) lands at world (912, 88).
        inventory.gameObject.transform.localPosition = new Vector3(512f, 288f, 0f);
        inventory.textData = textData;

        GameObject game = animated("gameControl", inventory.transform);
        Transform g = game.transform;
        inventory.gameControlAnimator = game.GetComponent<Animator>();
        inventory.sitUpGO = make("sitUp", g);
        inventory.sitUpBtn = make("sitUpBtn", g);
        inventory.hintBtnGo = make("hintBtn", g);
        inventory.hintBtnSkinContGo = make("hintBtnSkin", g);
        inventory.downBtnSkinGO = make("downBtnSkin", g);
        inventory.upBtnSkinGO = make("upBtnSkin", g);
        inventory.sitHudGo = image("sitHud", g);
        inventory.upHudGo = image("upHud", g);
        inventory.hintFonHudGo = image("hintFonHud", g);
        inventory.inHandFonHudGo = image("inHandFonHud", g);

        InvInHandScript hand = add<InvInHandScript>("inHand", g);
        hand.transform.localPosition = new Vector3(400f, -200f, 0f);
        hand.inHandContainer = make("inHandContainer", hand.transform);
        Text handAmount = add<Text>("inHandAmount", hand.transform);
        // The hand keeps the amount text's object, while the inventory keeps its `Text` component
        // on that same object.
        hand.amountTextGO = handAmount.gameObject;
        inventory.inHandGO = hand.gameObject;
        inventory.itemAmountHudGo = handAmount;

        // Parented to `root`, not to the inventory; the config later takes this same object as its
        // live stick.
        FixedJoystick joystick = add<FixedJoystick>("joystick", r);
        inventory.joystickGO = joystick.gameObject;
        inventory.stickBackHugGo = image("stickBack", joystick.transform);
        inventory.stickHandleHugGo = image("stickHandle", joystick.transform);

        GameObject cellPanel = animated("cellPanel", inventory.transform);
        Transform c = cellPanel.transform;
        inventory.cellPanelAnimator = cellPanel.GetComponent<Animator>();
        inventory.gameHeaderTextGO = add<Text>("gameHeader", c);
        inventory.getHintsGo = make("getHints", c);
        inventory.getHintsBtnGo = make("getHintsBtn", c);
        inventory.itemInPanelContainer = make("itemInPanelContainer", c);
        // Four cells at local x = -150 + 100·i, which gives -150, -50, 50 and 150, or world x 362
        // to 662 around the inventory's 512.
        inventory.cellGO = new GameObject[4];
        for (int i = 0; i < inventory.cellGO.Length; i++)
        {
            cellScript cell = add<cellScript>("cell" + i, c);
            cell.transform.localPosition = new Vector3(-150f + 100f * i, 0f, 0f);
            // A cell's `ind` always equals its slot in `cellGO`.
            cell.ind = i;
            cell.activeState = make("cell" + i + "Active", cell.transform);
            cell.notActiveState = make("cell" + i + "NotActive", cell.transform);
            cell.amountTextGO = add<Text>("cell" + i + "Amount", cell.transform).gameObject;
            inventory.cellGO[i] = cell.gameObject;
        }
        inventory.itemAnimContainer = make("itemAnimContainer", inventory.transform);

        GameObject balista = animated("balistaControl", inventory.transform);
        inventory.balistaControlAnimator = balista.GetComponent<Animator>();
        // The arrow count text is a child of the ballista control, apart from the cell panel.
        inventory.arrowCountText = add<Text>("balistaArrowCount", balista.transform);
        return inventory;
    }

    static MenoConfig buildConfig(Transform r, InventoryManager inventory)
    {
        MenoConfig config = add<MenoConfig>("MenoConfig", r);
        // Gets an `Animator` like the other menus; its tab, back and active objects are plain
        // children at the config's origin.
        config.gameObject.AddComponent<Animator>();
        Transform p = config.transform;
        config.langPanelGo = make("langPanel", p);
        config.soundPanelGo = make("soundPanel", p);
        config.controlPanelGo = make("controlPanel", p);
        config.backSoundGO = make("backSound", p);
        config.backLangGO = make("backLang", p);
        config.backControlGO = make("backControl", p);
        config.backSoundActiveGO = make("backSoundActive", p);
        config.backLangActiveGO = make("backLangActive", p);
        config.backControlActiveGO = make("backControlActive", p);
        config.soundTextGO = add<Text>("soundTab", p);
        config.langTextGO = add<Text>("langTab", p);
        config.controlTextGO = add<Text>("controlTab", p);
        // The colours are (1, 0.8, 0) for active and mid grey (0.5) for inactive, both fully
        // opaque.
        config.activeColor = new Color(1f, 0.8f, 0f, 1f);
        config.notActiveColor = new Color(0.5f, 0.5f, 0.5f, 1f);
        config.sOnGO = make("soundOn", p);
        config.sOffGO = make("soundOff", p);
        config.mOnGO = make("musicOn", p);
        config.mOffGO = make("musicOff", p);
        config.soundSliderGO = add<Slider>("soundSlider", p).gameObject;
        config.musicSliderGO = add<Slider>("musicSlider", p).gameObject;
        config.sensitivitySliderGO = add<Slider>("sensitivitySlider", p).gameObject;
        config.transparenceSliderGO = add<Slider>("transparenceSlider", p).gameObject;
        // Exactly two language indicators, in array order 0 and 1.
        config.langIndicators = new GameObject[] { make("langIndicator0", p), make("langIndicator1", p) };

        config.stickGO = image("stick", p);
        config.stickGO.transform.localPosition = new Vector3(-200f, -100f, 0f);
        // With an `EventTrigger` on it, `Player.tap` and `Player.drag` send this stick a
        // pointer-down rather than a mouse press, and the entry forwards that to `pressedStick`.
        EventTrigger trigger = config.stickGO.AddComponent<EventTrigger>();
        EventTrigger.Entry pointerDown = new EventTrigger.Entry();
        pointerDown.eventID = EventTriggerType.PointerDown;
        pointerDown.callback.AddListener((data) => config.pressedStick());
        trigger.triggers.Add(pointerDown);

        // This points at the HUD joystick itself, not a copy, so the config acts on the one the
        // game uses.
        config.realStickGO = inventory.joystickGO;
        // The corners span a 600 by 400 box centred on the config's origin: (-300, -200) to (300,
        // 200), with the centre at (0, 0).
        config.cornerLeftBottomGo = make("cornerLeftBottom", p, -300f, -200f);
        config.cornerRightTopGo = make("cornerRightTop", p, 300f, 200f);
        config.cornerCentreGo = make("cornerCentre", p);
        config.tittleRT = make("tittleRT", p);
        config.tittleRB = make("tittleRB", p);
        config.tittleLT = make("tittleLT", p);
        config.tittleLB = make("tittleLB", p);
        // The config has its own HUD images, separate from the objects the inventory holds.
        config.sitHudGo = image("configSitHud", p);
        config.hintFonHudGo = image("configHintFonHud", p);
        config.inHandFonHudGo = image("configInHandFonHud", p);
        config.stickBackHugGo = image("configStickBack", p);
        config.stickHandleHugGo = image("configStickHandle", p);
        return config;
    }

    static void buildHints(Transform r, TextDataSO textData)
    {
        HintManager hints = add<HintManager>("HintManager", r);
        Transform p = hints.transform;
        hints.textData = textData;
        // The hints data is loaded from Resources and is null if the asset is absent.
        hints.data = Resources.Load<HintsData>("hintsData");
        hints.showHintPanelAnimator = add<Animator>("showHintPanel", p);
        GameObject ask = animated("askUseHintPanel", p);
        hints.askUseHintPanelAnimator = ask.GetComponent<Animator>();
        hints.askUseHintPanelTextGO = add<Text>("askHintText", ask.transform);
        hints.askUseHintPanelText1GO = add<Text>("askHintText1", ask.transform);
        // The hint camera is a `Camera` on its own child of the hint manager.
        hints.hintCamera = add<Camera>("hintCamera", p);
        hints.backPanel = make("hintBackPanel", p);
        hints.indicatorContainer = make("hintIndicators", p);
        hints.panelContainer = make("hintPanels", p);
        hints.itemContainer = make("hintItems", p);
        hints.btnLeft = make("hintBtnLeft", p);
        hints.btnRight = make("hintBtnRight", p);
        hints.imageLeft = make("hintImageLeft", p);
        hints.imageRight = make("hintImageRight", p);
    }

    static void buildDiary(Transform r)
    {
        DiaryManager diary = add<DiaryManager>("DiaryManager", r);
        // The count is however many values `Enum.GetValues` returns for `Items.diaryItems`; the
        // location's two books add `instruction0` and `instruction1` from it.
        diary.instructionCount = System.Enum.GetValues(typeof(Items.diaryItems)).Length;
        diary.diaryPanelGO = make("diaryPanel", diary.transform);
        Transform p = diary.diaryPanelGO.transform;
        diary.containerGO = make("diaryPages", p);
        diary.btnLeftGO = make("diaryLeft", p);
        diary.btnRightGO = make("diaryRight", p);
        diary.pageIndTextGO = add<Text>("diaryPageInd", p);
    }

    static GameObject buildLocation(MenuGetArrowScript arrowMenu, InventoryManager inventory, GameObject puzzle)
    {
        // The zone is a separate top-level object, not under `root`, and it stays inactive while
        // it is wired, for the same reason as the root.
        GameObject zone = new GameObject("zone1");
        zone.SetActive(false);
        Transform z = zone.transform;
        make("VC_container", z);

        LocationScriptBasic location = add<LocationScriptBasic>("LocationScriptBasic", z);
        // The main camera is a child of the location script's object; the arrow menu comes from
        // the first scene through the closure.
        location.mainCamera = add<Camera>("mainCamera", location.transform);
        location.getArrowMenu = arrowMenu;

        // The mattress opens, then gives the knife: the first matching component claims a tap.
        Btn3d matrac = btn3d("matrac", z, 50f);
        // Both components use `matrac_1`: the first covers states 1 to 2 and the second 2 to 3, so
        // tapping twice in a row runs them in turn; `matracProp` follows the same ID.
        ChangeState3d matracOpen = matrac.gameObject.AddComponent<ChangeState3d>();
        matracOpen.actionID = GameStates.gameStates.matrac_1;
        matracOpen.currtState = 1;
        matracOpen.targetState = 2;
        matracOpen.actionComplete = HintManager.ActionEnum.action0;
        ChangeStateAddItem3d knife = matrac.gameObject.AddComponent<ChangeStateAddItem3d>();
        knife.actionID = GameStates.gameStates.matrac_1;
        knife.currtState = 2;
        knife.targetState = 3;
        knife.itemForAddID = Items.gameItems.noj1;
        knife.actionComplete = HintManager.ActionEnum.action1;

        // The bread is cut with the knife in hand, then gives the key.
        Btn3d hleb = btn3d("hleb", z, 120f);
        // The cut needs `noj1`, which is the item `knife` adds, so `hleb` can only move after
        // `matrac` reaches state 3.
        ChangeStateUseItem3d cut = hleb.gameObject.AddComponent<ChangeStateUseItem3d>();
        cut.actionID = GameStates.gameStates.hleb_1;
        cut.currtState = 1;
        cut.targetState = 2;
        cut.itemForRemoveID = Items.gameItems.noj1;
        cut.actionComplete = HintManager.ActionEnum.action2;
        ChangeStateAddItem3d key = hleb.gameObject.AddComponent<ChangeStateAddItem3d>();
        key.actionID = GameStates.gameStates.hleb_1;
        key.currtState = 2;
        key.targetState = 3;
        key.itemForAddID = Items.gameItems.key1;
        key.actionComplete = HintManager.ActionEnum.action3;

        // The door is unlocked with the key; a wrong item sets state 1 again, which its lock hears.
        Btn3d door = btn3d("door1", z, 190f);
        // `unlock` uses up `key1` from `hleb`'s second step; `open` then covers states 2 to 3 on
        // the same `doorStete1`.
        ChangeStateUseItem3d unlock = door.gameObject.AddComponent<ChangeStateUseItem3d>();
        unlock.actionID = GameStates.gameStates.doorStete1;
        unlock.currtState = 1;
        unlock.targetState = 2;
        unlock.itemForRemoveID = Items.gameItems.key1;
        unlock.needTriggerStateEvent = true;
        unlock.targetStateIfNot = 1;
        unlock.actionComplete = HintManager.ActionEnum.action4;
        // `open` sets no `actionComplete`, so it keeps the component's default.
        ChangeState3d open = door.gameObject.AddComponent<ChangeState3d>();
        open.actionID = GameStates.gameStates.doorStete1;
        open.currtState = 2;
        open.targetState = 3;

        Btn3d wrench = btn3d("gaechniuKluch", z, 260f);
        ChangeStateAddItem3d takeWrench = wrench.gameObject.AddComponent<ChangeStateAddItem3d>();
        takeWrench.actionID = GameStates.gameStates.gaechnKluchState;
        takeWrench.currtState = 1;
        takeWrench.targetState = 2;
        takeWrench.itemForAddID = Items.gameItems.gaechniuKluch;
        takeWrench.actionComplete = HintManager.ActionEnum.action24;

        Btn3d kran = btn3d("kran", z, 330f);
        // One component covers both the use and the reward: it takes `gaechniuKluch`, which
        // `takeWrench` adds, and adds `kran`; `kranProp` moves with this state.
        ChangeStateUseAddItem3d unscrew = kran.gameObject.AddComponent<ChangeStateUseAddItem3d>();
        unscrew.actionID = GameStates.gameStates.kranState;
        unscrew.currtState = 1;
        unscrew.targetState = 2;
        unscrew.itemForRemoveID = Items.gameItems.gaechniuKluch;
        unscrew.itemForAddID = Items.gameItems.kran;
        unscrew.actionComplete = HintManager.ActionEnum.action25;

        Btn3d book = btn3d("kniga", z, 400f);
        ChangeStateAddDiaryItem3d page = book.gameObject.AddComponent<ChangeStateAddDiaryItem3d>();
        page.actionID = GameStates.gameStates.showPanelKniga1;
        page.currtState = 1;
        // The target equals the current state, 1 to 1, on `showPanelKniga1`.
        page.targetState = 1;
        page.diaryItemForAddID = Items.diaryItems.instruction0;

        Btn3d tumba = btn3d("tumba4door2", z, 470f);
        ShowCanvasPanel3d showPuzzle = tumba.gameObject.AddComponent<ShowCanvasPanel3d>();
        showPuzzle.actionID = GameStates.gameStates.yashik3krutilki_Tumba4_Door2;
        showPuzzle.currtState = 1;
        showPuzzle.targetState = 2;
        // Besides its own 1 to 2 step, this button also sets `Tumba4_Door1` to 2 through the
        // additional action.
        showPuzzle.panelPrefab = puzzle;
        showPuzzle.needAdditionalAction = true;
        showPuzzle.actionIDAdd = GameStates.gameStates.Tumba4_Door1;
        showPuzzle.targetStateAdd = 2;
        showPuzzle.actionComplete = HintManager.ActionEnum.action5;

        // The ballista looks along +x, at the enemy on its row.
        Btn3d balista = world3d("balista", z, 540f, 150f).AddComponent<Btn3d>();
        // The ballista stands at (540, 150, 10) and the enemy at (900, 150, 10), so the target is
        // 360 units straight ahead on the same row and depth.
        balista.transform.rotation = Quaternion.Euler(0f, 90f, 0f);
        // Pressing the ballista calls the inventory's `balistaShowControl`, which ties this scene
        // back to the HUD from the first scene.
        balista.onPressed.AddListener(inventory.balistaShowControl);
        location.balistaGO = balista.gameObject;

        GameObject enemie = make("enemie", z, 900f, 150f, 10f);
        enemie.AddComponent<AudioSource>();
        enemie.AddComponent<DementorHoditScript>();
        enemie.AddComponent<EnemieScript>();
        EnemieDeadTransparentFade fade = enemie.AddComponent<EnemieDeadTransparentFade>();
        fade.animator = enemie.AddComponent<Animator>();
        GameObject enemieHit = make("enemieHit", enemie.transform);
        // The hit box is a child of the enemy, 60 by 100 by 60 and centred on it; `mainParent`
        // leads from that child back to the enemy object.
        enemieHit.AddComponent<BoxCollider>().size = new Vector3(60f, 100f, 60f);
        enemieHit.AddComponent<ArrowHitEnemie>().mainParent = enemie;

        Btn3d skull = btn3d("skull", z, 750f);
        // The listener is the `btnPressed` method of the component added in this same statement.
        skull.onPressed.AddListener(skull.gameObject.AddComponent<AddSkullAfterKillEnemie>().btnPressed);

        AllRotateMove shkafDoor = add<AllRotateMove>("shkafDoor", z);
        // The step button stands at (610, 300); its listener moves `shkafDoor`, which sits at the
        // zone's origin, with `moveTo(0, 20, 0)`.
        BtnStepScript step = world3d("stepBtn", z, 610f, 300f).AddComponent<BtnStepScript>();
        step.gameObject.AddComponent<Animator>();
        step.onPressed.AddListener(() => shkafDoor.moveTo(0f, 20f, 0f));

        // Placed by `world3d`, so it also has a 3D box at (680, 300); it plays sound 5 for
        // `doorStete1` state 1.
        SoundOnConcreteState lockSound = world3d("doorLock", z, 680f, 300f).AddComponent<SoundOnConcreteState>();
        lockSound.actionID = GameStates.gameStates.doorStete1;
        lockSound.statesAr = new int[] { 1 };
        lockSound.sound = 5;

        // Props follow their states.
        ActivePropSkinComponent matracProp = make("matracProp", z).AddComponent<ActivePropSkinComponent>();
        matracProp.actionID = GameStates.gameStates.matrac_1;
        matracProp.targetGO = make("matracModel", matracProp.transform);
        // The model is active only in state 1; state 2 hides it with sound 6, and state 3 hides it
        // after a 1-unit delay.
        matracProp.stateValue = new StateValue[]
        {
            new StateValue { value = 1, actState = true },
            new StateValue { value = 2, actState = false, sound = 6 },
            new StateValue { value = 3, actState = false, actionDelay = 1f },
        };

        AnimatorPropSkinComponent doorProp = make("door1Prop", z).AddComponent<AnimatorPropSkinComponent>();
        doorProp.actionID = GameStates.gameStates.doorStete1;
        // The door model's `Animator` comes from `animated`; states 1 and 2 both give "intPar" 1,
        // with state 2 delayed 0.5, and state 3 gives 2 with sound 7.
        doorProp.animatorParameterName = "intPar";
        doorProp.targetGO = animated("door1Model", doorProp.transform);
        doorProp.stateValue = new StateValueAnimator[]
        {
            new StateValueAnimator { value = 1, animatorState = 1 },
            new StateValueAnimator { value = 2, animatorState = 1, animationDelay = 0.5f },
            new StateValueAnimator { value = 3, animatorState = 2, sound = 7 },
        };

        MovePropSkinComponent kranProp = make("kranProp", z).AddComponent<MovePropSkinComponent>();
        kranProp.actionID = GameStates.gameStates.kranState;
        // The model starts at the state-1 position (330, 300, 20); state 2 moves it 40 up, to y =
        // 340, and turns it 90 degrees about z, each over 0.5.
        kranProp.targetGO = make("kranModel", kranProp.transform, 330f, 300f, 20f);
        kranProp.stateValue = new StateValueMove[]
        {
            new StateValueMove { value = 1, pos = new Vector3(330f, 300f, 20f), needMove = true, needRotate = true, tweenTime = 0.5f },
            new StateValueMove { value = 2, pos = new Vector3(330f, 340f, 20f), rot = new Vector3(0f, 0f, 90f), needMove = true, needRotate = true, tweenTime = 0.5f, sound = 8 },
        };

        // The 2D row.
        Btn2d tumba2d = btn2d("tumba3door1", z, 50f);
        ChangeState openTumba = tumba2d.gameObject.AddComponent<ChangeState>();
        openTumba.actionID = GameStates.gameStates.Tumba_3_door1;
        openTumba.currtState = 1;
        openTumba.targetState = 2;

        Btn2d battery = btn2d("batareyka", z, 120f);
        ChangeStateAddItem takeBattery = battery.gameObject.AddComponent<ChangeStateAddItem>();
        takeBattery.actionID = GameStates.gameStates.batareikaState;
        takeBattery.currtState = 1;
        takeBattery.targetState = 2;
        takeBattery.itemForAddID = Items.gameItems.batareyka;

        Btn2d otvertka = btn2d("otvertka", z, 190f);
        ChangeStateAddItem takeOtvertka = otvertka.gameObject.AddComponent<ChangeStateAddItem>();
        takeOtvertka.actionID = GameStates.gameStates.otvertka_State;
        takeOtvertka.currtState = 1;
        takeOtvertka.targetState = 2;
        takeOtvertka.itemForAddID = Items.gameItems.otvertka;

        Btn2d sunduk = btn2d("sunduk3", z, 260f);
        ChangeStateUseItem screw = sunduk.gameObject.AddComponent<ChangeStateUseItem>();
        screw.actionID = GameStates.gameStates.sunduk3_otv;
        screw.currtState = 1;
        screw.targetState = 2;
        screw.itemForRemoveID = Items.gameItems.otvertka;
        // Here, and on `insertBattery`, `needRemoveItemAfterAction` is set to true; none of the 3D
        // use components set it.
        screw.needRemoveItemAfterAction = true;

        Btn2d tv = btn2d("tvYashik", z, 330f);
        ChangeStateUseAddItem insertBattery = tv.gameObject.AddComponent<ChangeStateUseAddItem>();
        insertBattery.actionID = GameStates.gameStates.tvYashikState;
        insertBattery.currtState = 1;
        insertBattery.targetState = 2;
        insertBattery.itemForRemoveID = Items.gameItems.batareyka;
        insertBattery.needRemoveItemAfterAction = true;
        // `insertBattery` takes `batareyka`, which `takeBattery` adds, and gives `kulon2`.
        insertBattery.itemForAddID = Items.gameItems.kulon2;

        Btn2d book2d = btn2d("kniga2", z, 400f);
        ChangeStateAddDiaryItem page2 = book2d.gameObject.AddComponent<ChangeStateAddDiaryItem>();
        page2.actionID = GameStates.gameStates.showPanelKniga2;
        page2.currtState = 1;
        page2.targetState = 1;
        // Like the 3D book, this one goes from 1 to 1, on `showPanelKniga2`, and adds
        // `instruction1`.
        page2.diaryItemForAddID = Items.diaryItems.instruction1;

        Btn2d tumba2 = btn2d("tumba4door3", z, 470f);
        ShowCanvasPanel showPuzzle2d = tumba2.gameObject.AddComponent<ShowCanvasPanel>();
        showPuzzle2d.actionID = GameStates.gameStates.yashikPyatnashki_Tumba4_Door3;
        showPuzzle2d.currtState = 1;
        showPuzzle2d.targetState = 2;
        showPuzzle2d.panelPrefab = puzzle;

        // Built by hand at (540, 450) with the same 40 by 40 2D box, but it gets a
        // `BtnChangeLocation` with sound 3 instead of a `Btn2d`.
        GameObject toNext = make("toNextLocation", z, 540f, 450f);
        toNext.AddComponent<BoxCollider2D>().size = new Vector2(40f, 40f);
        toNext.AddComponent<BtnChangeLocation>().sound = 3;

        // Activated only once every field is set; `Host` receives the returned zone through the
        // factory registered in `build`.
        zone.SetActive(true);
        return zone;
    }
}
