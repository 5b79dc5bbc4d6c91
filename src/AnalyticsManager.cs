using UnityEngine;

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

    public void SendAchievement(string id)
    {
    }

    public void UpdateLeaderboard(int score)
    {
    }

    public void ReportDesignEvent(string eventName)
    {
    }

    public void ReportBuildingUnlock(int building)
    {
    }

    public void ReportFBPrestige(int prestiges)
    {
    }

    public void SendEvent(string eventName, string[] keys, double[] values)
    {
    }
}
