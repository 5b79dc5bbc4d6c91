/*
 * Tests the core loop: producing, upgrading and unlocking buildings, the upgrade multiplier, tabs
 * and the shop, saving across restarts, the save reset and the demo scene's log. Each test starts
 * from a new game or save and checks money, levels and texts.
 */
using System;
using Xunit;

public class CoreLoopTests
{
    [Fact]
    public void StartShowsTheHudAndOnlyTheFirstBuildingCanProduce()
    {
        TestGame.NewGame();
        // A new game starts with no money and 50 gold, and only the first building can produce;
        // the second shows Buy until it is unlocked.
        Assert.Equal("$ 0", TestGame.Text("GameManager/txt_totalMoney"));
        Assert.Equal("50", TestGame.Text("GameManager/txt_totalGold"));
        Assert.Equal("Capstone", TestGame.Text("Canvas/tabB/Module0/txt_buildingName"));
        Assert.True(TestGame.Get<UnityEngine.UI.Button>("Canvas/tabB/Module0/btn_Produce").interactable);
        Assert.False(TestGame.Get<UnityEngine.UI.Button>("Canvas/tabB/Module1/btn_Produce").interactable);
        Assert.Equal("Buy", TestGame.Text("Canvas/tabB/Module1/txt_upgradeBtn"));
    }

    [Fact]
    public void ProducingPaysTheQuantityAfterTheProductionTime()
    {
        TestGame.NewGame();
        TestGame.Click("Canvas/tabB/Module0/btn_Produce");
        Assert.Equal(0, TestGame.Data.f_totalMoney);
        // One production of the first building pays 1 once 0.7 s have passed, and nothing before.
        Program.Wait(0.7);
        Assert.Equal(1, TestGame.Data.f_totalMoney);
    }

    [Fact]
    public void TabShowsItsOwnRowsAndLeavingTheShopHidesIt()
    {
        TestGame.NewGame();
        TestGame.Tab(TabEnum.TAB_MANAGERS);
        Assert.True(Program.Find("Canvas/tabM/arr_managers_0").activeInHierarchy);
        Assert.False(Program.Find("Canvas/tabB/Module0").activeInHierarchy);
        Assert.False(Program.Find("Canvas/tabE/arr_elemRows_0").activeInHierarchy);

        TestGame.Click("GameManager/btn_shop");
        Assert.True(Program.Find("Canvas/tabShop/Shop_Manager").activeInHierarchy);
        Assert.False(Program.Find("Canvas/tabM/arr_managers_0").activeInHierarchy);
        // Leaving the shop by switching tab must log Shop:Close and hide the shop.
        Assert.Contains("Shop:Close", TestGame.Output(() => TestGame.Tab(TabEnum.TAB_BUILDINGS)));
        Assert.False(Program.Find("Canvas/tabShop/Shop_Manager").activeInHierarchy);
        Assert.True(Program.Find("Canvas/tabB/Module0").activeInHierarchy);
    }

    [Fact]
    public void UpgradeTakesTheCostAndUnlockNeedsTheFirstPrice()
    {
        TestGame.NewGame();
        Program.Run(1);
        Assert.False(TestGame.Get<UnityEngine.UI.Button>("Canvas/tabB/Module1/btn_Upgrade").interactable);

        GameManager.instance.AddMoneyToTotal(100);
        Program.Run(1);
        TestGame.Click("Canvas/tabB/Module0/btn_Upgrade");
        Assert.Equal(2, DataManager.Instance.GetBuildingData(BuildingType.MODULE_CAPSTONE).n_level);
        // 100 added less the 96 left puts the first level-up at 4, and it doubles the shown
        // production from $ 1 to $ 2.
        Assert.Equal(96, TestGame.Data.f_totalMoney);
        Assert.Equal("$ 2", TestGame.Text("Canvas/tabB/Module0/txt_ProductionQty"));

        Program.Run(1);
        TestGame.Click("Canvas/tabB/Module1/btn_Upgrade");
        Assert.True(DataManager.Instance.GetBuildingData(BuildingType.MODULE_VAH).b_isUnlocked);
        // The unlock then takes 96 − 36 = 60.
        Assert.Equal(36, TestGame.Data.f_totalMoney);
        Assert.True(TestGame.Get<UnityEngine.UI.Button>("Canvas/tabB/Module1/btn_Produce").interactable);

        // saved in the middle of a cycle, it comes back bought, not for sale again
        TestGame.Click("Canvas/tabB/Module1/btn_Produce");
        TestGame.Restart();
        Assert.Equal("Upgrade x1", TestGame.Text("Canvas/tabB/Module1/txt_upgradeBtn"));
    }

    [Fact]
    public void MaxSelectorBuysAsManyLevelsAsTheMoneyPays()
    {
        TestGame.NewGame();
        GameManager.instance.AddMoneyToTotal(100);
        TestGame.Click("BuildingUpgradeMultiplier/selectorBtns_3");
        Program.Run(1);
        TestGame.Click("Canvas/tabB/Module0/btn_Upgrade");
        int level = DataManager.Instance.GetBuildingData(BuildingType.MODULE_CAPSTONE).n_level;
        Assert.True(level > 10);
        // After the max purchase, what remains must be below the price of one more level, so no
        // affordable level is left unbought.
        Assert.InRange(TestGame.Data.f_totalMoney, 0, AdV_Manager.Instance.GetBuildingUpgradeCost(BuildingType.MODULE_CAPSTONE));
    }

    [Fact]
    public void TenLevelsCostTheSumOfTenSingleLevelsAndMaxNeverCostsMoreThanTheMoney()
    {
        TestGame.NewGame();
        double sum = 0;
        BuildingData data = DataManager.Instance.GetBuildingData(BuildingType.MODULE_VAH);
        // The ten-level price is read before the loop, because the loop raises n_level in the live
        // building data to price each single level in turn.
        double ten = AdV_Manager.Instance.GetBuildingMultipleUpgradeCost(BuildingType.MODULE_VAH, 10, 1);
        for (int i = 0; i < 10; i++)
        {
            sum += AdV_Manager.Instance.GetBuildingUpgradeCost(BuildingType.MODULE_VAH);
            data.n_level++;
        }
        Assert.Equal(sum, ten, 6);

        foreach (double money in new double[] { 59, 60, 1000, 123456789 })
        {
            TestGame.Data.f_totalMoney = money;
            BuildingUpgradeMaxData max = AdV_Manager.Instance.GetBuildingMaxUpgradeCost(BuildingType.MODULE_VAH);
            // For each amount, the max purchase must fit in the money unless it buys nothing, and
            // one level more must not fit.
            Assert.True(max.levels == 0 || max.cost <= money);
            Assert.True(AdV_Manager.Instance.GetBuildingMultipleUpgradeCost(BuildingType.MODULE_VAH, (int)max.levels + 1, 3) > money);
        }
    }

    [Fact]
    public void RestartKeepsMoneyLevelsAndGoldAndResetSaveStartsOver()
    {
        TestGame.NewGame();
        GameManager.instance.AddMoneyToTotal(100);
        Program.Run(1);
        TestGame.Click("Canvas/tabB/Module0/btn_Upgrade");
        TestGame.Restart();
        Assert.Equal("$ 96", TestGame.Text("GameManager/txt_totalMoney"));
        Assert.Equal("Lvl 2", TestGame.Text("Canvas/tabB/Module0/txt_level"));

        TestGame.Click("GameManager/btn_setSave");
        // The save reset brings back the new-game state: $ 0, level 1 and 50 gold.
        Assert.Equal("$ 0", TestGame.Text("GameManager/txt_totalMoney"));
        Assert.Equal("Lvl 1", TestGame.Text("Canvas/tabB/Module0/txt_level"));
        Assert.Equal(50, TestGame.Data.n_totalGold);
    }

    [Fact]
    public void DemoSceneLogsWhatItSaved()
    {
        TestGame.NewSave();
        string log = TestGame.Output(() =>
        {
            Scene.Load("demo");
            Program.Run(1);
        });
        // Splitting on new lines, with empty entries dropped and each entry trimmed, compares the
        // log line by line.
        Assert.Equal(new[] { "0.1", "True", "100", "amazing!", "True", "10", "tester" },
            log.Split('\n', StringSplitOptions.RemoveEmptyEntries | StringSplitOptions.TrimEntries));
    }
}
