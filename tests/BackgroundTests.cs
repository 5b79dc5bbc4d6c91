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
        Assert.InRange((AndroidNotificationCenter.Scheduled[1].FireTime - DateTime.Now).TotalHours, 71.9, 72);
        Program.Command("resume");
        Assert.Empty(AndroidNotificationCenter.Scheduled);

        TestGame.Data.b_notifOn = false;
        Program.Command("pause");
        Assert.Empty(AndroidNotificationCenter.Scheduled);
    }
}
