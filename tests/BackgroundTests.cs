/*
 * Tests pausing and resuming and the screen shape: reminders scheduled on pause and cancelled on
 * resume, play time counted once, the cheat button's test notification and the tall layout. Each
 * test starts a new game, drives it with Program.Command and clicks, then reads
 * AndroidNotificationCenter.Scheduled or scene components.
 */
using System;
using Unity.Notifications.Android;
using Xunit;

public class BackgroundTests
{
    [Fact]
    public void PauseSchedulesTheRemindersWhenNotificationsAreOnAndResumeCancelsThem()
    {
        TestGame.NewGame();
        Program.Command("pause");
        Assert.Equal(2, AndroidNotificationCenter.Scheduled.Count);
        Assert.Equal(LocalizationManager.instance.GetText("txt_notif_22h"), AndroidNotificationCenter.Scheduled[0].Text);
        // The second reminder must fire just under 72 hours from now, within a 0.1 hour window.
        Assert.InRange((AndroidNotificationCenter.Scheduled[1].FireTime - DateTime.Now).TotalHours, 71.9, 72);
        Program.Command("resume");
        Assert.Empty(AndroidNotificationCenter.Scheduled);

        TestGame.Data.b_notifOn = false;
        Program.Command("pause");
        Assert.Empty(AndroidNotificationCenter.Scheduled);
    }

    [Fact]
    public void TimePlayedCountsTheForegroundOnceAcrossATripToTheBackground()
    {
        TestGame.NewGame();
        Program.Wait(1);
        Program.Command("pause");
        Program.Command("resume");
        Program.Command("pause");
        // One second in the foreground followed by two pauses must add up to between 1 and 3
        // seconds, so the time between the pauses is not counted twice.
        Assert.InRange(TestGame.Data.f_stat_timePlayed, 1, 3);
        Program.Command("resume");
    }

    [Fact]
    public void CheatButtonSchedulesTheTestNotificationInTenSeconds()
    {
        TestGame.NewGame();
        TestGame.Click("GameManager/btn_cheatMoney");
        Assert.Equal("Hello", AndroidNotificationCenter.Scheduled[0].Text);
        Assert.InRange((AndroidNotificationCenter.Scheduled[0].FireTime - DateTime.Now).TotalSeconds, 9, 10);
        // Resuming empties the scheduled list, as the first test shows.
        Program.Command("resume");
    }

    [Fact]
    public void TallScreenTakesTheTallLayoutAndTheNormalOneDoesNot()
    {
        try
        {
            foreach (int height in new[] { 2160, 1920 })
            {
                UnityEngine.Screen.SetResolution(1080, height, true);
                // The flag is static, so it is cleared before each new game and again in finally,
                // keeping one height's result out of the next and out of other tests.
                SetAspectRatio.tallDisplayFlag = false;
                TestGame.NewGame();
                bool tall = height == 2160;
                Assert.Equal(tall, SetAspectRatio.tallDisplayFlag);
                Assert.Equal(tall ? 50 : 170, TestGame.Get<UnityEngine.RectTransform>("Canvas/MainPanel").offsetMin.y);
                Assert.Equal(tall ? 994 : -50, TestGame.Get<UnityEngine.RectTransform>("Canvas/tabB/dispB").offsetMin.y);
                Assert.Equal(tall ? 1990 : 1920, TestGame.Get<BGScroller>("BGScroller").tileSizeZ);
            }
        }
        finally
        {
            SetAspectRatio.tallDisplayFlag = false;
        }
    }
}
