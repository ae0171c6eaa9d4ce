// Stand-in for the ad service: no ad can be shown, so nothing is ever rewarded.
using UnityEngine;

public class AdsManager : MonoBehaviour
{
    public static AdsManager Instance;

    void Awake()
    {
        if (!Instance)
            Instance = this;
        else
            return;
    }

    public void showRewardVideo()
    {
        Debug.Log("AdsManager: no ad can be shown");
    }
}
