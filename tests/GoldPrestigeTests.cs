/*
 * Tests spending gold and prestige. Gold upgrades are bought with a Buy click in the upgrades tab
 * and then confirmed in a small popup. A prestige resets the run for dark matter, while the gold
 * prestige adds dark matter without resetting.
 */
using Xunit;

public class GoldPrestigeTests
{
    const string CONFIRM = "Popup_Small/prefabTItleIcon(Clone)/";

    /// <summary>
    /// Clicks the upgrade's Buy button and lets one second run, after which the tests read or click
    /// its popup.
    /// </summary>
    static void BuyGold(GoldUpgradeType type)
    {
        TestGame.Tab(TabEnum.TAB_UPGRADES);
        TestGame.Click("Canvas/tabBoosts/arr_goldUpgrades_" + (int)type + "/btn_Buy");
        Program.Run(1);
    }

    [Fact]
    public void GoldPurchaseIsConfirmedPaidAndApplied()
    {
        TestGame.NewGame();
        BuyGold(GoldUpgradeType.WARP_24H);
        Assert.Equal("Cost: 50 gold", TestGame.Text(CONFIRM + "txt_cost"));
        TestGame.Click(CONFIRM + "btn_Yes");
        // The warp cost all 50 starting gold.
        Assert.Equal(0, TestGame.Data.n_totalGold);
        Assert.Equal("0", TestGame.Text("Canvas/tabBoosts/txt_gold"));
        Assert.Equal(144000, TestGame.Data.f_totalMoney, 3);

        BuyGold(GoldUpgradeType.PROFIT_3X);
        TestGame.Click(CONFIRM + "btn_Yes");
        Program.Run(1);
        // With no gold left, the 3x purchase shows a text popup instead, and the bonus index stays
        // at 0.
        Assert.True(Program.Find("Popup_Small/prefabText(Clone)/btn_Yes").activeInHierarchy);
        Assert.Equal(0, TestGame.Data.n_goldProfitBonusIndex);
        TestGame.Click("Popup_Small/btnClose");

        TestGame.Data.n_totalGold = 300;
        Program.Run(1);
        BuyGold(GoldUpgradeType.PROFIT_3X);
        TestGame.Click(CONFIRM + "btn_Yes");
        // At 300 gold, the purchase uses all of it and triples the first building's output.
        Assert.Equal(0, TestGame.Data.n_totalGold);
        Assert.Equal("$ 3", TestGame.Text("Canvas/tabB/Module0/txt_ProductionQty"));
    }

    [Fact]
    public void PrestigeResetsTheRunForDarkMatterAndGoldPrestigeKeepsIt()
    {
        TestGame.NewGame();
        GameManager.instance.AddMoneyToTotal(4e6);
        Program.Run(1);
        TestGame.Click("Canvas/tabB/Module1/btn_Upgrade");
        BuyGold(GoldUpgradeType.PRESTIGE);
        // After the second building's unlock, the popup offers 2 dark matter and a x1.04 boost.
        Assert.Equal("<sprite name=\"dm\"> 2", TestGame.Text("Popup_Prestige/txt_dm_after"));
        Assert.Equal("x1.04", TestGame.Text("Popup_Prestige/txt_boost_after"));

        TestGame.Click("Popup_Prestige/btn_prestige");
        Assert.Equal(0, TestGame.Data.f_totalMoney);
        Assert.Equal("Lvl 0", TestGame.Text("Canvas/tabB/Module1/txt_level"));
        Assert.Equal("Lvl 1", TestGame.Text("Canvas/tabB/Module0/txt_level"));
        Assert.Equal(50, TestGame.Data.n_totalGold);
        Assert.Equal(2, TestGame.Data.f_claimedDarkMatter);
        Assert.True(DataManager.Instance.GetGoalData((int)GoalType.Prestige).b_canClaimGoal);
        // The prestige sets money and levels back to a new game's, keeps the 50 gold, and applies
        // 1.04 to the first building's base of 1.
        Assert.Equal(1.04, AdV_Manager.Instance.GetProductionQty(BuildingType.MODULE_CAPSTONE), 6);

        GameManager.instance.AddMoneyToTotal(5e6);
        TestGame.Data.n_totalGold = DataConsts.f_prestigeCost;
        BuyGold(GoldUpgradeType.PRESTIGE);
        TestGame.Click("Popup_Prestige/btn_gold_prestige");
        Assert.Equal(0, TestGame.Data.n_totalGold);
        Assert.Equal(3, TestGame.Data.f_claimedDarkMatter);
        // The gold prestige spends f_prestigeCost gold, raises the claimed dark matter from 2 to 3
        // and keeps the 5e6 money.
        Assert.Equal(5e6, TestGame.Data.f_totalMoney);
    }

    [Fact]
    public void NoPrestigeWithoutDarkMatterToClaim()
    {
        TestGame.NewGame();
        GameManager.instance.AddMoneyToTotal(900000);
        BuyGold(GoldUpgradeType.PRESTIGE);
        TestGame.Click("Popup_Prestige/btn_prestige");
        Assert.Equal("Nothing to gain from a prestige yet", TestGame.Text("GameManager/txt_toast"));
        Assert.Equal(900000, TestGame.Data.f_totalMoney);
        // 900000 money earns no dark matter, so the prestige is refused and money and the prestige
        // count are left untouched.
        Assert.Equal(0, TestGame.Data.n_noPrestige);
    }

    [Fact]
    public void IdleBonusStacksAndExpiresInIdleProduction()
    {
        TestGame.NewGame();
        TestGame.Data.n_totalGold = 1000;
        Upgrade_Handler.instance.PurchaseWithGold((int)GoldUpgradeType.IDLE_4X);
        Upgrade_Handler.instance.PurchaseWithGold((int)GoldUpgradeType.IDLE_4X);
        Assert.Equal(2, TestGame.Data.n_gold_idleBonusStack);

        // Moves the bonus start and the idle stamp back 1.5 durations; the first stack ended half
        // a duration ago, so one remains and its start moves forward by one duration.
        double start = TestGame.Data.f_timestamp_gold_idleBonus -= 1.5 * DataConsts.f_gold_4x_idle_duration;
        TestGame.Data.f_idleTimestamp = start;
        GameManager.instance.GetIdleProduction();
        Assert.Equal(1, TestGame.Data.n_gold_idleBonusStack);
        Assert.Equal(start + DataConsts.f_gold_4x_idle_duration, TestGame.Data.f_timestamp_gold_idleBonus);

        // One more duration back, the last stack has also ended, and a new purchase starts a stack
        // of 1 from now.
        TestGame.Data.f_timestamp_gold_idleBonus -= DataConsts.f_gold_4x_idle_duration;
        GameManager.instance.GetIdleProduction();
        Assert.Equal(0, TestGame.Data.n_gold_idleBonusStack);
        Upgrade_Handler.instance.PurchaseWithGold((int)GoldUpgradeType.IDLE_4X);
        Assert.Equal(1, TestGame.Data.n_gold_idleBonusStack);
        Assert.True(TimeManager.GetTimeDiff(TestGame.Data.f_timestamp_gold_idleBonus) < 5);
    }
}
