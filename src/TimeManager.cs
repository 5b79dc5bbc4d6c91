using System;

/// <summary>
/// Wall clock time in seconds, so timers keep running while the game is closed.
/// </summary>
public static class TimeManager
{
    public static double GetNowTime()
    {
        return DateTimeOffset.UtcNow.ToUnixTimeMilliseconds() / 1000d;
    }

    /// <summary>
    /// Seconds passed since the timestamp.
    /// </summary>
    public static double GetTimeDiff(double timestamp)
    {
        return GetNowTime() - timestamp;
    }
}
