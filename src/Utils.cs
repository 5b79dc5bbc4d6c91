using System;
using System.Globalization;

public static class Utils
{
    static readonly string[] arr_suffix = new string[] { "", "K", "M", "B", "T", "aa", "ab", "ac", "ad", "ae", "af", "ag", "ah", "ai", "aj" };

    /// <summary>
    /// Below a thousand the whole amount, above it three figures and a suffix: 1234567 gives
    /// "1.23M". With the icon the money sprite stands in front, else "$ ".
    /// </summary>
    public static string FormatMoney(double value, bool icon = false)
    {
        string val = FormatVal(value);
        return icon ? string.Format(TextsConsts.txt_money_icon, val) : "$ " + val;
    }

    public static string FormatMoneySec(double value)
    {
        return FormatMoney(value) + "/s";
    }

    /// <summary>
    /// A number with K/M/B... suffixes; the whole number below a thousand, or two decimals when
    /// asked for (1.5 gives "1.50").
    /// </summary>
    public static string FormatVal(double value, bool decimals = false)
    {
        int index = 0;
        while (Math.Abs(value) >= 1000 && index < arr_suffix.Length - 1)
        {
            value /= 1000;
            index++;
        }
        if (index == 0)
        {
            return decimals ? value.ToString("0.##", CultureInfo.InvariantCulture) : Math.Floor(value).ToString(CultureInfo.InvariantCulture);
        }
        return value.ToString(value < 100 ? "0.##" : "0.#", CultureInfo.InvariantCulture) + arr_suffix[index];
    }

    public static string FormatDarkMatter(double value)
    {
        return FormatVal(Math.Floor(value));
    }

    /// <summary>
    /// Minutes and seconds, "m:ss"; cycles under a second show tenths ("0.6s").
    /// </summary>
    public static string FormatTimeMin(double seconds)
    {
        if (seconds < 0)
        {
            seconds = 0;
        }
        if (seconds < 1 && seconds > 0)
        {
            return seconds.ToString("0.0", CultureInfo.InvariantCulture) + "s";
        }
        TimeSpan t = TimeSpan.FromSeconds(Math.Ceiling(seconds));
        if (t.TotalHours >= 1)
        {
            return (int)t.TotalHours + ":" + t.Minutes.ToString("00") + ":" + t.Seconds.ToString("00");
        }
        return t.Minutes + ":" + t.Seconds.ToString("00");
    }

    /// <summary>
    /// "4m 05s" under an hour.
    /// </summary>
    public static string FormatTimeMinSpecial(double seconds)
    {
        TimeSpan t = TimeSpan.FromSeconds(Math.Max(0, Math.Ceiling(seconds)));
        return (int)t.TotalMinutes + "m " + t.Seconds.ToString("00") + "s";
    }

    /// <summary>
    /// "2h 05m" over an hour.
    /// </summary>
    public static string FormatTimeHoursSpecial(double seconds)
    {
        TimeSpan t = TimeSpan.FromSeconds(Math.Max(0, Math.Ceiling(seconds)));
        return (int)t.TotalHours + "h " + t.Minutes.ToString("00") + "m";
    }

    /// <summary>
    /// Days, hours and minutes for long spans such as the time played: "1d 02h 05m".
    /// </summary>
    public static string FormatTimeRocket(double seconds)
    {
        TimeSpan t = TimeSpan.FromSeconds(Math.Max(0, Math.Floor(seconds)));
        if (t.TotalDays >= 1)
        {
            return (int)t.TotalDays + "d " + t.Hours.ToString("00") + "h " + t.Minutes.ToString("00") + "m";
        }
        return t.Hours.ToString("00") + "h " + t.Minutes.ToString("00") + "m " + t.Seconds.ToString("00") + "s";
    }
}
