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

        /// <summary>
        /// Init marks the SDK ready and runs the callback immediately; the Facebook SDK initializes
        /// asynchronously. App events here are only printed.
        /// </summary>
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
    }

    public static class AppEventParameterName
    {
        public const string Level = "fb_level";
    }
}
