/*
 * Forwards game events to three services: Unity's Social API for achievements and the leaderboard,
 * GameAnalytics for design events, and the Facebook SDK for app events. A single instance is kept
 * in the static field, and the Social calls ignore whether they succeeded.
 */
using System.Collections.Generic;
using UnityEngine;
using GameAnalyticsSDK;
using Facebook.Unity;

public class AnalyticsManager : MonoBehaviour
{
    public static AnalyticsManager instance = null;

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
    }

    private static readonly string LEADERBOARD_ID = "LEADERBOARD_ID_SPACE_RACE";

    public void SendAchievement(string id)
    {
        // Reports the achievement as fully complete, at 100 percent.
        Social.ReportProgress(id, 100.0, (bool success) => { });
    }

    public void UpdateLeaderboard(int score)
    {
        Social.ReportScore(score, LEADERBOARD_ID, (bool success) => { });
    }

    public void ReportDesignEvent(string eventName)
    {
        GameAnalytics.NewDesignEvent(eventName);
    }

    public void ReportBuildingUnlock(int building)
    {
        // Building 3 gives the event id Building:Unlock:3.
        GameAnalytics.NewDesignEvent("Building:Unlock:" + building);
    }

    public void ReportFBPrestige(int prestiges)
    {
        // The prestige count is sent as the level reached.
        FB.LogAppEvent(AppEventName.AchievedLevel, null, new Dictionary<string, object> { { AppEventParameterName.Level, prestiges } });
    }

    /// <summary>
    /// An app event with one parameter per key, keys[i] carrying values[i].
    /// </summary>
    public void SendEvent(string eventName, string[] keys, double[] values)
    {
        Dictionary<string, object> parameters = new Dictionary<string, object>();
        // The loop walks keys, so values must have at least as many entries; a repeated key keeps
        // its last value.
        for (int i = 0; i < keys.Length; i++)
        {
            parameters[keys[i]] = values[i];
        }
        FB.LogAppEvent(eventName, null, parameters);
    }
}
