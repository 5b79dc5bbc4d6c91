/*
 * Shows rewarded videos through IronSource and pays the caller's reward once IronSource reports a
 * video rewarded. ShowRewardedVideo stores the callback and sets GameManager.videoAdDisplayed.
 * OnRewarded is subscribed in Awake and removed in OnDestroy; it counts the view in n_stat_noAds
 * and then runs the stored callback.
 */
using System;
using UnityEngine;

public class Ad_Manager : MonoBehaviour
{
    public static Ad_Manager instance = null;

    /// <summary>
    /// What the video being shown pays when its reward comes.
    /// </summary>
    private Action p_onReward;

    void Awake()
    {
        if (instance == null)
        {
            instance = this;
        }
        else if (instance != this)
        {
            Destroy(gameObject);
        }
        IronSourceEvents.onRewardedVideoAdRewardedEvent += OnRewarded;
    }

    void OnDestroy()
    {
        IronSourceEvents.onRewardedVideoAdRewardedEvent -= OnRewarded;
    }

    public bool IsVideoAdAvailable()
    {
        return IronSource.Agent.isRewardedVideoAvailable();
    }

    public void ShowRewardedVideo(Action onReward)
    {
        p_onReward = onReward;
        GameManager.videoAdDisplayed = true;
        IronSource.Agent.showRewardedVideo();
    }

    void OnRewarded(IronSourcePlacement placement)
    {
        DataManager.Instance.GetGameData().n_stat_noAds++;
        // The callback is cleared before it runs, so one video pays only once, and a callback that
        // shows another video keeps its new callback.
        Action reward = p_onReward;
        p_onReward = null;
        if (reward != null)
        {
            reward();
        }
    }
}
