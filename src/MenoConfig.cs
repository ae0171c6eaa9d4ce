/*
 * Runs the settings menu: three tabs (language, sound, control), sliders and indicators loaded
 * from SoundManager, GameSettings and MenuMain, and a draggable preview of the on-screen stick.
 * show plays the open animation, refreshes the controls through init and sets isShow; Update
 * handles stick dragging only while isShow is set. A drag starts in pressedStick, moves stickGO
 * each frame by the scaled mouse delta and clamps it to a rectangle. On the next mouse release or
 * press, the position is stored in GameSettings and pushed to the FixedJoystick on realStickGO.
 * hide writes control settings through GameSettings and plays the close animation.
 */
using System.Collections;
using UnityEngine;
using UnityEngine.UI;

public class MenoConfig : MonoBehaviour
{
    [Header("panel")] [SerializeField] public GameObject langPanelGo;
    [SerializeField] public GameObject soundPanelGo;
    [SerializeField] public GameObject controlPanelGo;

    [Header("Back game objects")] [SerializeField]
    public GameObject backSoundGO;

    [SerializeField] public GameObject backLangGO;
    [SerializeField] public GameObject backControlGO;
    [SerializeField] public GameObject backSoundActiveGO;
    [SerializeField] public GameObject backLangActiveGO;
    [SerializeField] public GameObject backControlActiveGO;

    [Header("pressable texts")] [SerializeField]
    public Text soundTextGO;

    [SerializeField] public Text langTextGO;
    [SerializeField] public Text controlTextGO;
    [SerializeField] public Color activeColor;
    [SerializeField] public Color notActiveColor;

    [Header("sound btns")] [SerializeField]
    public GameObject sOnGO;

    [SerializeField] public GameObject sOffGO;
    [SerializeField] public GameObject mOnGO;
    [SerializeField] public GameObject mOffGO;

    [Header("sliders")] [SerializeField] public GameObject soundSliderGO;
    [SerializeField] public GameObject musicSliderGO;
    [SerializeField] public GameObject sensitivitySliderGO;
    [SerializeField] public GameObject transparenceSliderGO;

    [SerializeField] public GameObject[] langIndicators;


    /// <summary>
    /// Cached in Start; show sets the integer parameter intPar to 1 and hide sets it to 2.
    /// </summary>
    Animator animator;
    /// <summary>
    /// Gates Update: while false, no drag input is read or committed.
    /// </summary>
    bool isShow = false;

    /// <summary>
    /// True from the end of the frame in which pressedStick fired until the next mouse press or
    /// release; Update moves stickGO only while it is set.
    /// </summary>
    bool isMoveStick;
    /// <summary>
    /// Mouse position of the previous frame during a drag; each frame's delta is measured from it,
    /// and it is then overwritten.
    /// </summary>
    Vector3 prevMousePos;
    Vector3 deltaMousePos;
    Vector3 currStickPos;
    Vector3 newPos;


    /// <summary>
    /// Preview stick moved in this menu; realStickGO carries the FixedJoystick that receives the
    /// committed position.
    /// </summary>
    [SerializeField] public GameObject stickGO;
    [SerializeField] public GameObject realStickGO;
    /// <summary>
    /// The local positions of the two outer corners bound the drag on each axis; cornerCentreGo
    /// splits that area into the four quadrants used by setStickTittlePos.
    /// </summary>
    [SerializeField] public GameObject cornerLeftBottomGo;
    [SerializeField] public GameObject cornerRightTopGo;
    [SerializeField] public GameObject cornerCentreGo;
    /// <summary>
    /// After setStickTittlePos runs, exactly one of these four titles is active, chosen by
    /// stickGO's quadrant.
    /// </summary>
    [SerializeField] public GameObject tittleRT;
    [SerializeField] public GameObject tittleRB;
    [SerializeField] public GameObject tittleLT;
    [SerializeField] public GameObject tittleLB;
    /// <summary>
    /// Images whose alpha setAlphaHud overwrites; each needs an Image component.
    /// </summary>
    [SerializeField] public GameObject sitHudGo;
    [SerializeField] public GameObject hintFonHudGo;
    [SerializeField] public GameObject inHandFonHudGo;
    [SerializeField] public GameObject stickBackHugGo;
    [SerializeField] public GameObject stickHandleHugGo;

    void Start()
    {
        animator = gameObject.GetComponent<Animator>();
        // The menu opens on the control tab.
        pressedConfigPanel();
        // With no stored stick position, the position laid out in the scene becomes the stored
        // default, so the read below returns it on first run.
        if (!GameSettings.Instance.isStickPos())
        {
            GameSettings.Instance.setStickPos(stickGO.transform.localPosition);
        }

        stickGO.transform.localPosition = GameSettings.Instance.getStickPos();
        // Syncs the in-game joystick with the preview from the start, not only after a drag.
        realStickGO.GetComponent<FixedJoystick>().setStickPos(stickGO.transform.localPosition);
    }

    //triggered
    public void show()
    {
        // The open animation comes first, then init refreshes the controls; isShow is set last and
        // enables drag handling in Update.
        animator.SetInteger("intPar", 1);
        init();
        isShow = true;
    }

    //triggered
    public void hide()
    {
        // Control settings are written to PlayerPrefs through GameSettings before the close
        // animation; clearing isShow then stops Update from reading drag input.
        GameSettings.Instance.setGameControlToPlayerPrefs();
        animator.SetInteger("intPar", 2);
        isShow = false;
    }

    public void init()
    {
        //init music button state
        setSoundButtonsState();
        //init music slider
        musicSliderGO.GetComponent<Slider>().value = SoundManager.GetMusicVolume();
        //init sounds slider
        soundSliderGO.GetComponent<Slider>().value = SoundManager.GetSoundVolume();
        //init sensitivity slider
        sensitivitySliderGO.GetComponent<Slider>().value = GameSettings.Instance.getSensitivityControl();
        //init transparence slider
        transparenceSliderGO.GetComponent<Slider>().value = GameSettings.Instance.getAlphaHud();
        //init langs
        foreach (GameObject indGo in langIndicators)
        {
            indGo.SetActive(false);
        }

        // getCurrLang must be a valid index into langIndicators; all indicators were switched off
        // above, so only the current language's indicator stays lit.
        langIndicators[MenuMain.Instance.getCurrLang()].SetActive(true);

        //init position
        stickGO.transform.localPosition = GameSettings.Instance.getStickPos();

        //init hud alpha
        setAlphaHud(GameSettings.Instance.getAlphaHud());

        //init stick tittle
        setStickTittlePos();
    }

    //triggered
    public void pressedLangPanel()
    {
        // Tab switch: the chosen panel shows, its Active background replaces its normal one, and
        // its text takes activeColor; the other two tabs get the reverse. pressedSoundPanel and
        // pressedConfigPanel follow the same pattern.
        langPanelGo.SetActive(true);
        soundPanelGo.SetActive(false);
        controlPanelGo.SetActive(false);
        backLangActiveGO.SetActive(true);
        backSoundActiveGO.SetActive(false);
        backControlActiveGO.SetActive(false);
        backLangGO.SetActive(false);
        backSoundGO.SetActive(true);
        backControlGO.SetActive(true);
        langTextGO.color = activeColor;
        soundTextGO.color = notActiveColor;
        controlTextGO.color = notActiveColor;
    }

    //triggered
    public void pressedSoundPanel()
    {
        langPanelGo.SetActive(false);
        soundPanelGo.SetActive(true);
        controlPanelGo.SetActive(false);
        backLangActiveGO.SetActive(false);
        backSoundActiveGO.SetActive(true);
        backControlActiveGO.SetActive(false);
        backLangGO.SetActive(true);
        backSoundGO.SetActive(false);
        backControlGO.SetActive(true);
        langTextGO.color = notActiveColor;
        soundTextGO.color = activeColor;
        controlTextGO.color = notActiveColor;
    }

    //triggered
    public void pressedConfigPanel()
    {
        langPanelGo.SetActive(false);
        soundPanelGo.SetActive(false);
        controlPanelGo.SetActive(true);
        backLangActiveGO.SetActive(false);
        backSoundActiveGO.SetActive(false);
        backControlActiveGO.SetActive(true);
        backLangGO.SetActive(true);
        backSoundGO.SetActive(true);
        backControlGO.SetActive(false);
        langTextGO.color = notActiveColor;
        soundTextGO.color = notActiveColor;
        controlTextGO.color = activeColor;
    }

    void setStickTittlePos()
    {
        // A coordinate equal to the centre counts as left or bottom. Left-bottom shows tittleRT,
        // left-top tittleRB, right-bottom tittleLT and right-top tittleLB. Example: a stick at
        // (-50, 30) with the centre at (0, 0) is left and above, so tittleRB is shown.
        if (stickGO.transform.localPosition.x <= cornerCentreGo.transform.localPosition.x)
        {
            if (stickGO.transform.localPosition.y <= cornerCentreGo.transform.localPosition.y)
            {
                tittleRT.SetActive(true);
                tittleRB.SetActive(false);
                tittleLT.SetActive(false);
                tittleLB.SetActive(false);
            }
            else
            {
                tittleRT.SetActive(false);
                tittleRB.SetActive(true);
                tittleLT.SetActive(false);
                tittleLB.SetActive(false);
            }
        }
        else
        {
            if (stickGO.transform.localPosition.y <= cornerCentreGo.transform.localPosition.y)
            {
                tittleRT.SetActive(false);
                tittleRB.SetActive(false);
                tittleLT.SetActive(true);
                tittleLB.SetActive(false);
            }
            else
            {
                tittleRT.SetActive(false);
                tittleRB.SetActive(false);
                tittleLT.SetActive(false);
                tittleLB.SetActive(true);
            }
        }
    }

    // triggered
    public void pressedStick()
    {
        // The drag is started by a coroutine, so it begins only at the end of the current frame.
        StartCoroutine(startmoveStick());
    }

    IEnumerator startmoveStick()
    {
        // isMoveStick stays false during this frame's Update calls, so a press that both triggered
        // pressedStick and set GetMouseButtonDown does not end the drag at once. The start mouse
        // position is also taken here, so the first delta is measured from it.
        yield return new WaitForEndOfFrame();
        prevMousePos = Input.mousePosition;
        isMoveStick = true;
    }

    private void Update()
    {
        if (!isShow)
        {
            return;
        }

        // Either a release or a new press ends the drag and commits the same position to
        // GameSettings and to the FixedJoystick.
        if (Input.GetMouseButtonUp(0) && isMoveStick)
        {
            isMoveStick = false;
            GameSettings.Instance.setStickPos(stickGO.transform.localPosition);
            realStickGO.GetComponent<FixedJoystick>().setStickPos(stickGO.transform.localPosition);
        }

        if (Input.GetMouseButtonDown(0) && isMoveStick)
        {
            isMoveStick = false;
            GameSettings.Instance.setStickPos(stickGO.transform.localPosition);
            realStickGO.GetComponent<FixedJoystick>().setStickPos(stickGO.transform.localPosition);
        }

        if (isMoveStick)
        {
            // Normalizing and then multiplying by the original magnitude gives back the same
            // vector, so the net step is the mouse delta times screenK times 1.453066. Example: a
            // move of (10, 0) pixels with screenK 2 moves the stick by about (29.06, 0). A zero
            // delta stays zero.
            deltaMousePos = Input.mousePosition - prevMousePos;
            deltaMousePos *= GameSettings.Instance.screenK;
            float dMPMag = deltaMousePos.magnitude;
            deltaMousePos = deltaMousePos.normalized * dMPMag * 1.453066f;
            prevMousePos = Input.mousePosition;
            currStickPos = stickGO.transform.localPosition;
            stickGO.transform.localPosition = new Vector3(currStickPos.x + deltaMousePos.x, currStickPos.y + deltaMousePos.y,
                currStickPos.z + deltaMousePos.z);
            // Each axis is clamped separately to the corner rectangle. Example: x = -400 with the
            // left-bottom corner at x = -350 becomes -350, and y is kept.
            if (stickGO.transform.localPosition.x < cornerLeftBottomGo.transform.localPosition.x)
            {
                stickGO.transform.localPosition =
                    new Vector3(cornerLeftBottomGo.transform.localPosition.x, stickGO.transform.localPosition.y, stickGO.transform.localPosition.z);
            }

            if (stickGO.transform.localPosition.x > cornerRightTopGo.transform.localPosition.x)
            {
                stickGO.transform.localPosition =
                    new Vector3(cornerRightTopGo.transform.localPosition.x, stickGO.transform.localPosition.y, stickGO.transform.localPosition.z);
            }

            if (stickGO.transform.localPosition.y < cornerLeftBottomGo.transform.localPosition.y)
            {
                stickGO.transform.localPosition =
                    new Vector3(stickGO.transform.localPosition.x, cornerLeftBottomGo.transform.localPosition.y, stickGO.transform.localPosition.z);
            }

            if (stickGO.transform.localPosition.y > cornerRightTopGo.transform.localPosition.y)
            {
                stickGO.transform.localPosition =
                    new Vector3(stickGO.transform.localPosition.x, cornerRightTopGo.transform.localPosition.y, stickGO.transform.localPosition.z);
            }

            // The title follows the stick on every drag frame, not only when the position is
            // committed.
            setStickTittlePos();
        }
    }

    //triggered
    public void btnLangPressed(int ind)
    {
        // The indicator is driven by getCurrLang after setLang rather than by ind, so it shows the
        // language MenuMain actually holds.
        MenuMain.Instance.setLang(ind);
        foreach (GameObject indGo in langIndicators)
        {
            indGo.SetActive(false);
        }

        langIndicators[MenuMain.Instance.getCurrLang()].SetActive(true);
    }

    //triggered
    public void hidePanel()
    {
        hide();
    }

    //triggered
    public void changeMuted()
    {
        // Reading the mute flags only at the end of the frame lets a mute change made elsewhere
        // during this frame show up in the on/off buttons.
        StartCoroutine(setMutedStateSkin());
    }

    IEnumerator setMutedStateSkin()
    {
        yield return new WaitForEndOfFrame();
        setSoundButtonsState();
    }

    void setSoundButtonsState()
    {
        // Each on/off pair is driven by one flag, so exactly one button of each pair is active.
        sOnGO.SetActive(!SoundManager.GetSoundMuted());
        sOffGO.SetActive(SoundManager.GetSoundMuted());
        mOnGO.SetActive(!SoundManager.GetMusicMuted());
        mOffGO.SetActive(SoundManager.GetMusicMuted());
    }

    public void setAlphaHud(float hud)
    {
        // Image.color returns a struct copy, so each colour is read, its alpha is changed and it
        // is written back; RGB is kept. hud is used directly as the alpha, the same value
        // GameSettings holds and the transparence slider shows.
        Color tempC = sitHudGo.GetComponent<Image>().color;
        tempC.a = hud;
        sitHudGo.GetComponent<Image>().color = tempC;
        tempC = hintFonHudGo.GetComponent<Image>().color;
        tempC.a = hud;
        hintFonHudGo.GetComponent<Image>().color = tempC;
        tempC = inHandFonHudGo.GetComponent<Image>().color;
        tempC.a = hud;
        inHandFonHudGo.GetComponent<Image>().color = tempC;
        tempC = stickBackHugGo.GetComponent<Image>().color;
        tempC.a = hud;
        stickBackHugGo.GetComponent<Image>().color = tempC;
        tempC = stickHandleHugGo.GetComponent<Image>().color;
        tempC.a = hud;
        stickHandleHugGo.GetComponent<Image>().color = tempC;
    }
}
