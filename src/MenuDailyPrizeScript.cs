/*
 * Shows a daily reward as three closed chests and lets the player open one. show stores the prize,
 * resets the chests to closed, clears the isOpenSunduk guard, writes the coin label, plays the
 * open animation and plays a sound. The first chest press swaps that chest to open, triggers
 * showAnimAnimator and adds the coins through PlayFabManager. It then starts a coroutine that
 * closes the menu three seconds later.
 */
using System.Collections;
using UnityEngine;
using UnityEngine.UI;

public class MenuDailyPrizeScript : MonoBehaviour
{
    [SerializeField] public GameObject s1Cloze;
    [SerializeField] public GameObject s2Cloze;
    [SerializeField] public GameObject s3Cloze;
    [SerializeField] public GameObject s1Open;
    [SerializeField] public GameObject s2Open;
    [SerializeField] public GameObject s3Open;
    [SerializeField] public Text coinsText;
    /// <summary>
    /// Set on the first chest press so later presses neither grant coins again nor open a second
    /// chest; show clears it.
    /// </summary>
    bool isOpenSunduk = false;


    Animator menuAnimator;
    public Animator showAnimAnimator;
    /// <summary>
    /// Coins granted by whichever chest is opened; show sets it, so show must run before any press.
    /// </summary>
    int prizeCount;

    void Start()
    {
        menuAnimator = gameObject.GetComponent<Animator>();
    }

    public void show(int _prizeCount)
    {
        prizeCount = _prizeCount;
        isOpenSunduk = false;
        // Example: a prize of 50 shows "+ 50".
        coinsText.text = "+ " + prizeCount.ToString();
        s1Cloze.SetActive(true);
        s2Cloze.SetActive(true);
        s3Cloze.SetActive(true);
        s1Open.SetActive(false);
        s2Open.SetActive(false);
        s3Open.SetActive(false);
        menuAnimator.SetInteger("intPar", 1);
        SoundManager.PlaySound(116);
    }


    /// <summary>
    /// The three press handlers differ only in which chest pair they swap; each grants the same
    /// prizeCount.
    /// </summary>
    public void pressed1() //triggered
    {
        if (!isOpenSunduk)
        {
            isOpenSunduk = true;
            s1Cloze.SetActive(false);
            s1Open.SetActive(true);
            showAnimAnimator.SetInteger("intPar", 1);
            PlayFabManager.Instance.addCoins(prizeCount);
            StartCoroutine(hideNumerator());
            SoundManager.PlaySound(117);
        }
    }

    public void pressed2() //triggered
    {
        if (!isOpenSunduk)
        {
            isOpenSunduk = true;
            s2Cloze.SetActive(false);
            s2Open.SetActive(true);
            showAnimAnimator.SetInteger("intPar", 1);
            PlayFabManager.Instance.addCoins(prizeCount);
            StartCoroutine(hideNumerator());
            SoundManager.PlaySound(117);
        }
    }

    public void pressed3() //triggered
    {
        if (!isOpenSunduk)
        {
            isOpenSunduk = true;
            s3Cloze.SetActive(false);
            s3Open.SetActive(true);
            showAnimAnimator.SetInteger("intPar", 1);
            PlayFabManager.Instance.addCoins(prizeCount);
            StartCoroutine(hideNumerator());
            SoundManager.PlaySound(117);
        }
    }

    IEnumerator hideNumerator()
    {
        // Three seconds after the press, intPar is set to 2 to close the menu; the guard stops a
        // second press from starting another timer.
        yield return new WaitForSeconds(3);
        menuAnimator.SetInteger("intPar", 2);
    }

    void Update()
    {
    }
}
