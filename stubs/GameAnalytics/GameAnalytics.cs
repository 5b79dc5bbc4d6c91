// Stand-in for the GameAnalytics SDK (GameAnalyticsSDK): design events, printed.
using System;
using System.Globalization;

namespace GameAnalyticsSDK
{
    public static class GameAnalytics
    {
        public static void Initialize() => Console.WriteLine("[GameAnalytics] Initialize");
        public static void NewDesignEvent(string eventName) => Console.WriteLine("[GameAnalytics] design event " + eventName);
        public static void NewDesignEvent(string eventName, float eventValue) =>
            Console.WriteLine("[GameAnalytics] design event " + eventName + " " + eventValue.ToString(CultureInfo.InvariantCulture));
    }
}
