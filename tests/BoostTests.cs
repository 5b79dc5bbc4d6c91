/*
 * Tests the timed boosts: the x4 boost, which stays locked until the Module6 building is bought,
 * its run and cooldown across restarts and offline time, the gold 10x boost's HUD timer, and the
 * stacking video boost. Tests restart the game with TestGame.Restart, or by broadcasting
 * OnApplicationQuit, editing saved boost timestamps and calling TestGame.Start. They then read
 * Boost_Handler and the UI texts, where the x4 boost shows as the first building's production
 * going from $ 1 to $ 4.
 */
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class BoostTests
{
    const string BTN_X4 = "Canvas/tabBoosts/btn_boost_1";
    const string TIMER_X4 = "BonusTimer_Manager/arr_timers_0/txt_timer_x4";

    /// <summary>
    /// Used to see a boost's button locked during its run and cooldown.
    /// </summary>
    static bool Pressable(string path)
    {
        return TestGame.Get<Button>(path).interactable;
    }

    /// <summary>
    /// A new game with the army building bought, which unlocks the x4 boost.
    /// </summary>
    static void NewGameWithArmy()
    {
        TestGame.NewGame();
        GameManager.instance.AddMoneyToTotal(1e9);
        Program.Run(1);
        TestGame.Click("Canvas/tabB/Module6/btn_Upgrade");
        TestGame.Tab(TabEnum.TAB_UPGRADES);
    }

    /// <summary>
    /// A new game whose video button shows once the idle production is counted, which needs the
    /// static flag false as in a new process (an earlier test's scene may have left it set).
    /// </summary>
    static void NewGameForVideo()
    {
        GameManager.getIdleSet = false;
        TestGame.NewGame();
    }

    [Fact]
    public void X4BoostIsLockedUntilTheArmyThenMultipliesAndComesBackAfterItsCooldown()
    {
        TestGame.NewGame();
        TestGame.Tab(TabEnum.TAB_UPGRADES);
        TestGame.Click(BTN_X4);
        Assert.Equal("Unlock the building to use this boost", TestGame.Text("GameManager/txt_toast"));
        // Runs past the lock toast's time, as the cash upgrade test does after its refusal, so the
        // next toast can show.
        Program.Run(76);
        GameManager.instance.AddMoneyToTotal(1e9);
        Program.Run(1);
        TestGame.Tab(TabEnum.TAB_BUILDINGS);
        TestGame.Click("Canvas/tabB/Module6/btn_Upgrade");
        TestGame.Tab(TabEnum.TAB_UPGRADES);
        TestGame.Click(BTN_X4);
        Assert.Equal("x4 boost started", TestGame.Text("GameManager/txt_toast"));
        Assert.Equal("$ 4", TestGame.Text("Canvas/tabB/Module0/txt_ProductionQty"));
        Assert.False(Pressable(BTN_X4));
        Program.Wait(1.1);
        // A 5 minute boost shows 4m 59s once 1.1 s have passed.
        Assert.Equal("4m 59s", TestGame.Text(TIMER_X4));

        // a cash upgrade shortens the boost to 1 s and its cooldown to 1 s
        TestGame.Data.f_boost_duration_x4 = 1;
        TestGame.Data.f_boost_cooldown_x4 = 1;
        Boost_Handler.instance.RefreshBoostValues();
        // One second later the shortened boost is in cooldown, with its HUD timer hidden and
        // production back to $ 1; another 1.1 s ends the cooldown and the button works again.
        Program.Run(1);
        Assert.True(Boost_Handler.instance.GetBoost(BoostType.BOOST_X4).IsCooldown());
        Assert.False(Program.Find(TIMER_X4).activeInHierarchy);
        Assert.Equal("$ 1", TestGame.Text("Canvas/tabB/Module0/txt_ProductionQty"));
        Assert.False(Pressable(BTN_X4));
        Program.Wait(1.1);
        Assert.True(Pressable(BTN_X4));
    }

    [Fact]
    public void RunningBoostResumesAfterARestartWithItsTimeLeft()
    {
        NewGameWithArmy();
        TestGame.Click(BTN_X4);
        TestGame.Restart();
        Program.Wait(1.1);
        Assert.True(Boost_Handler.instance.GetBoost(BoostType.BOOST_X4).IsRunning());
        // After the restart and 1.1 s, the 4m 5 prefix means between 4m 50s and 4m 59s remain, so
        // the time left was kept by the save.
        Assert.StartsWith("4m 5", TestGame.Text(TIMER_X4));
        Assert.Equal("$ 4", TestGame.Text("Canvas/tabB/Module0/txt_ProductionQty"));
        Assert.False(Pressable(BTN_X4));
    }

    [Fact]
    public void BoostWhoseTimePassedOfflineResumesIntoCooldownAndIsReadyAfterIt()
    {
        NewGameWithArmy();
        TestGame.Click(BTN_X4);
        EngineHost.Broadcast("OnApplicationQuit");
        // Moving the start 600 s into the past looks like offline time: the 300 s run, then 300 s
        // of cooldown.
        DataManager.Instance.GetBoostData(0).f_timestamp -= 600;
        DataManager.Instance.Save();
        TestGame.Start();
        Boost boost = Boost_Handler.instance.GetBoost(BoostType.BOOST_X4);
        Assert.True(boost.IsCooldown());
        // the cooldown counts from the boost's end: 300 s of 1800 are gone
        Assert.InRange(boost.GetCooldownValue(), 0.83f, 0.84f);
        Assert.Equal("$ 1", TestGame.Text("Canvas/tabB/Module0/txt_ProductionQty"));
        Assert.False(Pressable(BTN_X4));

        EngineHost.Broadcast("OnApplicationQuit");
        // Moving the cooldown stamp back a full 1800 s ends the cooldown, so after the next start
        // the button is pressable.
        DataManager.Instance.GetBoostData(0).f_timestamp_cool -= 1800;
        DataManager.Instance.Save();
        TestGame.Start();
        Assert.False(Boost_Handler.instance.GetBoost(BoostType.BOOST_X4).IsCooldown());
        Assert.True(Pressable(BTN_X4));
    }

    [Fact]
    public void BoostOverWithItsCooldownOfflineHidesItsHudTimer()
    {
        NewGameWithArmy();
        TestGame.Click(BTN_X4);
        EngineHost.Broadcast("OnApplicationQuit");
        // 2200 s is past the 300 s run plus the 1800 s cooldown (2100 s), so both ended offline
        // and the timer must be hidden at start.
        DataManager.Instance.GetBoostData(0).f_timestamp -= 2200;
        DataManager.Instance.Save();
        TestGame.Start();
        Assert.False(Program.Find(TIMER_X4).activeInHierarchy);
        Assert.True(Pressable(BTN_X4));
    }

    [Fact]
    public void GoldBoostThatEndsHidesItsOwnHudTimer()
    {
        TestGame.NewGame();
        TestGame.Data.n_totalGold = 1000;
        TestGame.Tab(TabEnum.TAB_UPGRADES);
        TestGame.Click("Canvas/tabBoosts/arr_goldUpgrades_" + (int)GoldUpgradeType.BOOST_10X + "/btn_Buy");
        Program.Run(1);
        TestGame.Click("Popup_Small/prefabTItleIcon(Clone)/btn_Yes");
        Boost_Handler.instance.StartBoost(BoostType.BOOST_VIDEO);
        Assert.True(Program.Find("BonusTimer_Manager/arr_timers_2").activeSelf);
        // After RefreshBoostValues(1, 0) and a 1.1 s wait, the gold boost's timer slot must be
        // hidden while the video boost's HUD timer stays, so one boost ending leaves the other's
        // display alone.
        Boost_Handler.instance.GetBoost(BoostType.BOOST_GOLD_10X).RefreshBoostValues(1, 0);
        Program.Wait(1.1);
        Assert.False(Program.Find("BonusTimer_Manager/arr_timers_2").activeSelf);
        Assert.True(Program.Find("Boost_Handler/hudTimer_Video").activeSelf);
    }

    [Fact]
    public void VideoButtonOpensThePopupWhoseVideoStartsThenStacksTheVideoBoost()
    {
        NewGameForVideo();
        Program.Run(70);
        TestGame.Click("GameManager/btn_videoAd");
        TestGame.Click("Popup_AdBoost/btn_watch");
        // One watch doubles the first building's $ 1 to $ 2, shows 4 hours and counts in
        // n_stat_noAds.
        Assert.Equal("$ 2", TestGame.Text("Canvas/tabB/Module0/txt_ProductionQty"));
        Assert.Equal("4h 00m", TestGame.Text("Boost_Handler/hudTimer_Video/hud_Video/timer"));
        Assert.Equal(1, TestGame.Data.n_stat_noAds);

        // A second watch stacks: the timer grows from 4h to 8h while production stays at $ 2.
        TestGame.Click("Popup_AdBoost/btn_watch");
        Assert.Equal("8h 00m", TestGame.Text("Boost_Handler/hudTimer_Video/hud_Video/timer"));
        Assert.Equal("2 videos left", TestGame.Text("Popup_AdBoost/txt_left"));
        Assert.Equal("$ 2", TestGame.Text("Canvas/tabB/Module0/txt_ProductionQty"));
    }

    [Fact]
    public void VideoStackStopsAtTheConfiguredMost()
    {
        NewGameForVideo();
        Boost boost = Boost_Handler.instance.GetBoost(BoostType.BOOST_VIDEO);
        for (int i = 0; i < 6; i++)
        {
            Boost_Handler.instance.StartBoost(BoostType.BOOST_VIDEO);
        }
        // Six starts are at least the configured maximum, since the count is expected to equal
        // n_maxBoostAds and not six.
        Assert.Equal(DataManager.Instance.GetConfigData().n_maxBoostAds, boost.GetCurrentBoostsNo());
        Program.Run(70);
        TestGame.Click("GameManager/btn_videoAd");
        // With the stack full, the popup reports no videos and its watch button is disabled.
        Assert.Equal("No more videos now", TestGame.Text("Popup_AdBoost/txt_left"));
        Assert.False(Pressable("Popup_AdBoost/btn_watch"));
    }
}
