// Stand-in for the ironSource mediation SDK (IronSource, global namespace): init and a rewarded video that is always available and always completes.
using System;

public static class IronSourceAdUnits
{
    public const string REWARDED_VIDEO = "rewardedvideo";
}

public class IronSourcePlacement
{
    readonly string placementName, rewardName;
    readonly int rewardAmount;
    public IronSourcePlacement(string placementName, string rewardName, int rewardAmount)
    {
        this.placementName = placementName; this.rewardName = rewardName; this.rewardAmount = rewardAmount;
    }
}

public static class IronSourceEvents
{
    public static event Action onRewardedVideoAdOpenedEvent;
    public static event Action onRewardedVideoAdClosedEvent;
    public static event Action onRewardedVideoAdStartedEvent;
    public static event Action onRewardedVideoAdEndedEvent;
    public static event Action<IronSourcePlacement> onRewardedVideoAdRewardedEvent;
    public static event Action<bool> onRewardedVideoAvailabilityChangedEvent;

    internal static void Opened() => onRewardedVideoAdOpenedEvent?.Invoke();
    internal static void Started() => onRewardedVideoAdStartedEvent?.Invoke();
    internal static void Ended() => onRewardedVideoAdEndedEvent?.Invoke();
    internal static void Rewarded(IronSourcePlacement p) => onRewardedVideoAdRewardedEvent?.Invoke(p);
    internal static void Closed() => onRewardedVideoAdClosedEvent?.Invoke();
    internal static void Availability(bool available) => onRewardedVideoAvailabilityChangedEvent?.Invoke(available);
}

public class IronSource
{
    public static IronSource Agent { get; } = new IronSource();
    public bool Initialized { get; private set; }
    public int VideosShown { get; private set; }

    public void init(string appKey, params string[] adUnits)
    {
        Initialized = true;
        Console.WriteLine("[IronSource] init " + appKey + " " + string.Join(",", adUnits ?? new string[0]));
        IronSourceEvents.Availability(true);
    }
    public void onApplicationPause(bool isPaused) => Console.WriteLine("[IronSource] onApplicationPause " + isPaused);
    /// <summary>
    /// Always true in this stub, while the real SDK reports true only once a video has loaded.
    /// </summary>
    public bool isRewardedVideoAvailable() => true;
    public void showRewardedVideo() => showRewardedVideo("DefaultRewardedVideo");
    /// <summary>
    /// All callbacks fire at once inside this call, with a fixed reward of one, where the real SDK
    /// sends them later.
    /// </summary>
    public void showRewardedVideo(string placementName)
    {
        VideosShown++;
        Console.WriteLine("[IronSource] showRewardedVideo " + placementName);
        IronSourceEvents.Opened();
        IronSourceEvents.Started();
        IronSourceEvents.Ended();
        IronSourceEvents.Rewarded(new IronSourcePlacement(placementName, "Virtual Item", 1));
        IronSourceEvents.Closed();
    }
}
