// Stand-in for the ad service: no ads are shown. An interstitial is only logged, a rewarded
// video is always ready and counts as watched unless a test sets VideoWatched to false.
using System;
using UnityEngine;

public class AdsManager : MonoBehaviour
{
    public static AdsManager instance;

    public bool VideoWatched = true;

    void Awake()
    {
        instance = this;
    }

    public void ShowInterstitial()
    {
        Debug.Log("Interstitial shown");
    }

    public bool IsReadyVideo()
    {
        return true;
    }

    public void ShowUnityAds(Action<bool> onFinished)
    {
        onFinished(VideoWatched);
    }
}
