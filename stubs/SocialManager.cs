// Stand-in for the leaderboard service: no player is ever signed in, so nothing is posted.
using UnityEngine;

public class SocialManager : MonoBehaviour
{
    public static SocialManager Instance;

    void Awake()
    {
        if (!Instance)
            Instance = this;
        else
            return;
    }

    public void PostToLeaderboardHunter()
    {
        Debug.Log("SocialManager: no player is signed in, the hunter score is not posted");
    }
}
