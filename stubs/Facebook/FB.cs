// Stand-in for the Facebook SDK for Unity (Facebook.Unity): init, app activation and app events, printed.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;

namespace Facebook.Unity
{
    public static class FB
    {
        public static bool IsInitialized { get; private set; }
        public static bool IsLoggedIn => false;

        public static void Init(Action onInitComplete = null)
        {
            IsInitialized = true;
            Console.WriteLine("[Facebook] Init");
            onInitComplete?.Invoke();
        }

        public static void ActivateApp() => Console.WriteLine("[Facebook] ActivateApp");

        public static void LogAppEvent(string logEvent, float? valueToSum = null, Dictionary<string, object> parameters = null)
        {
            var text = "[Facebook] LogAppEvent " + logEvent;
            if (valueToSum.HasValue) text += " " + valueToSum.Value.ToString(CultureInfo.InvariantCulture);
            if (parameters != null && parameters.Count > 0) text += " {" + string.Join(", ", parameters.Select(p => p.Key + "=" + p.Value)) + "}";
            Console.WriteLine(text);
        }
    }

    public static class AppEventName
    {
        public const string AchievedLevel = "fb_mobile_level_achieved";
        public const string UnlockedAchievement = "fb_mobile_achievement_unlocked";
        public const string CompletedTutorial = "fb_mobile_tutorial_completion";
        public const string SpentCredits = "fb_mobile_spent_credits";
        public const string Purchased = "fb_mobile_purchase";
    }

    public static class AppEventParameterName
    {
        public const string Level = "fb_level";
        public const string Description = "fb_description";
        public const string ContentID = "fb_content_id";
        public const string Success = "fb_success";
    }
}
