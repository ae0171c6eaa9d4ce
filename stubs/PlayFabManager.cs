// Stand-in for the player's account on the game's server (PlayFab): the counts are kept in memory,
// starting from the values the scene gives its fields; nothing is sent anywhere.
using UnityEngine;

public class PlayFabManager : MonoBehaviour
{
    public static PlayFabManager Instance;

    public int coinsCount;
    public int hintsCount;
    public int arrowCount;
    public int livesCount;
    public int infinityHints;//1 - unlimited hints
    public int waitLives;//1 - waiting for the next life
    public int timeToAddLive;
    public int timeToDecWaitOnRewardVideo;
    public int highScoreHunter;

    void Awake()
    {
        if (!Instance)
            Instance = this;
        else
            return;
    }

    public void addCoins(int count)
    {
        coinsCount += count;
    }

    public void decHints()
    {
        hintsCount--;
    }

    public void decArrow()
    {
        arrowCount--;
    }

    public void incHighScoreHunter()
    {
        highScoreHunter++;
    }
}
