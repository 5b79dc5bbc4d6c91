/*
 * Drives the managers tab through clicks on a fresh save per test and checks hiring, training,
 * refusals and idle earnings. Each test opens the tab before pressing a row button, because
 * TestGame.Click asserts that the button is active and interactable. The idle tests share AwayFor.
 * It hires the first row's manager, broadcasts a quit, moves the saved idle and video-boost
 * timestamps back, saves, and starts the scene again, so the next launch sees that much time as
 * passed.
 */
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class ManagerTests
{
    const string ROW0 = "Canvas/tabM/arr_managers_0/";

    [Fact]
    public void HiredManagerProducesWithoutClicks()
    {
        TestGame.NewGame();
        TestGame.Tab(TabEnum.TAB_MANAGERS);
        GameManager.instance.AddMoneyToTotal(1000);
        TestGame.Click(ROW0 + "btn_Buy");
        // A refused purchase leaves -1 (see the next test), so 0 here is the first hired level,
        // not "no manager".
        Assert.Equal(0, DataManager.Instance.GetBuildingData(BuildingType.MODULE_CAPSTONE).n_manager);
        Assert.Equal(1, TestGame.Data.n_stat_manager_total);
        // With a manager working, the produce button is off, so any production must come from the
        // manager.
        Assert.False(TestGame.Get<Button>("Canvas/tabB/Module0/btn_Produce").interactable);
        Assert.Equal("Train", TestGame.Text(ROW0 + "txt_Button"));
        double money = TestGame.Data.f_totalMoney;
        // No click is made during the wait, so a rise in money can only come from the hired
        // manager.
        Program.Wait(1.5);
        Assert.True(TestGame.Data.f_totalMoney > money);
    }

    [Fact]
    public void LockedBuildingOrNoMoneyIsRefused()
    {
        TestGame.NewGame();
        TestGame.Tab(TabEnum.TAB_MANAGERS);
        GameManager.instance.AddMoneyToTotal(100000);
        // Row 1's building is still locked on a new save, so the purchase is refused with a toast
        // and n_manager stays -1.
        TestGame.Click("Canvas/tabM/arr_managers_1/btn_Buy");
        Assert.Equal("Unlock the building first", TestGame.Text("GameManager/txt_toast"));
        Program.Run(76);
        Assert.Equal(-1, DataManager.Instance.GetBuildingData(BuildingType.MODULE_VAH).n_manager);
        // Subtracting the total minus 999 leaves exactly 999, which is not enough for row 0; the
        // final assertion shows nothing was charged.
        GameManager.instance.SubstractMoney(TestGame.Data.f_totalMoney - 999);
        TestGame.Click(ROW0 + "btn_Buy");
        Assert.Equal("Not enough money", TestGame.Text("GameManager/txt_toast"));
        Assert.Equal(-1, DataManager.Instance.GetBuildingData(BuildingType.MODULE_CAPSTONE).n_manager);
        Assert.Equal(999, TestGame.Data.f_totalMoney);
    }

    [Fact]
    public void TrainingSpeedsUpDiscountsAndMaxesOut()
    {
        TestGame.NewGame();
        TestGame.Tab(TabEnum.TAB_MANAGERS);
        GameManager.instance.AddMoneyToTotal(1e9);
        TestGame.Click(ROW0 + "btn_Buy");
        double time = AdV_Manager.Instance.GetProductionTime(BuildingType.MODULE_CAPSTONE, true);
        double cost = AdV_Manager.Instance.GetBuildingUpgradeCost(BuildingType.MODULE_CAPSTONE);
        // The second press trains the hired manager: production time is divided by 1.5 and upgrade
        // cost is multiplied by 0.95.
        TestGame.Click(ROW0 + "btn_Buy");
        // For example, a time of 3 s must now read 2 s and a cost of 100 must read 95, compared to
        // 6 decimal places.
        Assert.Equal(time / 1.5, AdV_Manager.Instance.GetProductionTime(BuildingType.MODULE_CAPSTONE, true), 6);
        Assert.Equal(cost * 0.95, AdV_Manager.Instance.GetBuildingUpgradeCost(BuildingType.MODULE_CAPSTONE), 6);
        Assert.EndsWith("/s", TestGame.Text("Canvas/tabB/Module0/txt_productionTime"));
        // Three more presses take n_manager from 1 to 4, where the row shows Maxed and hides its
        // buy button.
        for (int i = 0; i < 3; i++)
        {
            TestGame.Click(ROW0 + "btn_Buy");
        }
        Assert.Equal(4, DataManager.Instance.GetBuildingData(BuildingType.MODULE_CAPSTONE).n_manager);
        Assert.Equal("Maxed", TestGame.Text(ROW0 + "txt_Cost"));
        Assert.False(Program.Find(ROW0 + "btn_Buy").activeSelf);
    }

    /// <summary>
    /// Quits with a manager working, moves the quit back by that many seconds and starts again.
    /// </summary>
    static void AwayFor(double seconds, bool video = false)
    {
        // A static flag: an earlier test's scene may have ended before its idle check ran.
        GameManager.getIdleSet = false;
        TestGame.NewGame();
        TestGame.Tab(TabEnum.TAB_MANAGERS);
        Program.Run(70);
        GameManager.instance.AddMoneyToTotal(1000);
        TestGame.Click(ROW0 + "btn_Buy");
        if (video)
        {
            TestGame.Click("GameManager/btn_videoAd");
            TestGame.Click("Popup_AdBoost/btn_watch");
            // static, false again in the new process
            GameManager.videoAdDisplayed = false;
        }
        // The quit comes first so the game writes its idle timestamp; the timestamps are then
        // moved back by the away time and saved before Start reads them.
        EngineHost.Broadcast("OnApplicationQuit");
        // The idle popup waits while a tutorial step shows.
        TestGame.Data.b_tutorialFinished = true;
        TestGame.Data.f_idleTimestamp -= seconds;
        // The boost's timestamp moves back by the same amount, so the boost keeps the same timing
        // relative to the absence.
        DataManager.Instance.GetBoostData((int)BoostType.BOOST_VIDEO).f_timestamp -= seconds;
        DataManager.Instance.Save();
        TestGame.Start();
        Program.Run(40);
    }

    [Fact]
    public void IdleProfitsPopupClaimsTheMoney()
    {
        AwayFor(60);
        double qty = TestGame.Data.f_idleProductionQty;
        Assert.True(qty > 0);
        Assert.Equal(Utils.FormatMoney(qty, true), TestGame.Text("Popup_IdleProfits/txt_amount"));
        double money = TestGame.Data.f_totalMoney;
        TestGame.Click("Popup_IdleProfits/btn_claim");
        Assert.Equal(money + qty, TestGame.Data.f_totalMoney, 6);
        Assert.Equal(0, TestGame.Data.f_idleProductionQty);
        Assert.False(Program.Find("Popup_IdleProfits").activeSelf);
    }

    [Fact]
    public void RunningVideoBoostDoublesIdleEarningsOnceThenLiveProduction()
    {
        AwayFor(60, true);
        double perSecond = AdV_Manager.Instance.GetProductionQty(BuildingType.MODULE_CAPSTONE) / AdV_Manager.Instance.GetProductionTime(BuildingType.MODULE_CAPSTONE, true);
        // perSecond already uses the doubled quantity of 2 per cycle, so 60 s at that rate means
        // the boost counts once. The tolerance is one second of output.
        Assert.Equal(60 * perSecond, TestGame.Data.f_idleProductionQty, perSecond);
        Assert.Equal("$ 2", TestGame.Text("Canvas/tabB/Module0/txt_ProductionQty"));
        Assert.Equal(2, AdV_Manager.Instance.GetProductionQty(BuildingType.MODULE_CAPSTONE));
    }

    [Fact]
    public void ShortAbsenceIsAddedAtOnceWithAToast()
    {
        // Five seconds away opens no popup; the earnings are added at once and announced by a
        // toast.
        AwayFor(5);
        Assert.False(Program.Find("Popup_IdleProfits").activeSelf);
        Assert.StartsWith("While you were away you earned", TestGame.Text("GameManager/txt_toast"));
        Assert.Equal(0, TestGame.Data.f_idleProductionQty);
    }

    [Fact]
    public void IdleEarningsNeedAManagerAndCountBoostedSecondsAtTheBoostRate()
    {
        TestGame.NewGame();
        TestGame.Tab(TabEnum.TAB_MANAGERS);
        GameplayModule module = TestGame.Get<GameplayModule>("Canvas/tabB/Module0");
        // Without a manager the idle production is 0, whatever the times passed.
        Assert.Equal(0, module.GetIdleProduction(100, 40));
        GameManager.instance.AddMoneyToTotal(1000);
        TestGame.Click(ROW0 + "btn_Buy");
        double perSecond = AdV_Manager.Instance.GetProductionQty(BuildingType.MODULE_CAPSTONE) / AdV_Manager.Instance.GetProductionTime(BuildingType.MODULE_CAPSTONE, true);
        // Of the 100 s away, 40 are boosted: 60 s at the normal rate plus 40 s at twice the rate,
        // so a rate of 1 gives 140.
        Assert.Equal(perSecond * (60 + 40 * 2), module.GetIdleProduction(100, 40), 6);
    }
}
