/*
 * Tests the cash upgrade list and the goals popup. Cash upgrades are bought from the rows of the
 * upgrades tab, whose order is saved as s_cashupgrade_listIndex. Goals are read and claimed
 * through the Popup_Goals rows and checked against FileManager targets and DataManager goal data.
 */
using Xunit;

public class CashGoalTests
{
    const string ROW = "Canvas/tabBoosts/scrollView/listParent/prefabListItem(Clone)";
    const string GOAL = "Popup_Goals/arr_moduleList_";

    [Fact]
    public void CashUpgradeIsPaidRaisesProductionAndIsKept()
    {
        TestGame.NewGame();
        TestGame.Tab(TabEnum.TAB_UPGRADES);
        // The counter shows bought upgrades over FileManager's total: 0/N at the start and 1/N
        // after one purchase.
        string counter = "/" + FileManager.Instance.GetCashUpgradeNo();
        Assert.Equal("0" + counter, TestGame.Text("Canvas/tabBoosts/txt_upgradeNo"));
        TestGame.Click(ROW + "/btn_Buy");
        Assert.Equal("Not enough money", TestGame.Text("GameManager/txt_toast"));
        Assert.Equal("Capstone", TestGame.Text(ROW + "/txt_title"));
        // the refusal's toast shows its time first
        Program.Run(76);

        GameManager.instance.AddMoneyToTotal(3000);
        TestGame.Click(ROW + "/btn_Buy");
        // 3000 added less the 500 left puts the first upgrade at 2500; it triples the first
        // building's $ 1 to $ 3, and the row then shows the next upgrade.
        Assert.Equal(500, TestGame.Data.f_totalMoney);
        Assert.Equal("Capstone profit x3", TestGame.Text("GameManager/txt_toast"));
        Assert.Equal("1" + counter, TestGame.Text("Canvas/tabBoosts/txt_upgradeNo"));
        Assert.Equal("VAH", TestGame.Text(ROW + "/txt_title"));
        Assert.Equal("$ 3", TestGame.Text("Canvas/tabB/Module0/txt_ProductionQty"));

        TestGame.Restart();
        TestGame.Tab(TabEnum.TAB_UPGRADES);
        Assert.Equal("1" + counter, TestGame.Text("Canvas/tabBoosts/txt_upgradeNo"));
        Assert.Equal("VAH", TestGame.Text(ROW + "/txt_title"));
        // After a restart, the bought count and the row order both come back from the save.
        Assert.Equal("All buildings", TestGame.Text(ROW + "#8/txt_title"));
    }

    [Fact]
    public void BuyingTheMiddleOrTheLastSlotRollsTheList()
    {
        TestGame.NewGame();
        GameManager.instance.AddMoneyToTotal(1e12);
        TestGame.Tab(TabEnum.TAB_UPGRADES);
        TestGame.Click(ROW + "#4/btn_Buy");
        // Buying the row at #4 drops 3 from the list, moves the later entries up and appends 8;
        // buying the last row then replaces its 8 with 9.
        Assert.Equal("0;1;2;4;5;6;7;8;", TestGame.Data.s_cashupgrade_listIndex);
        Assert.Equal("Energy", TestGame.Text(ROW + "#4/txt_title"));
        TestGame.Click(ROW + "#8/btn_Buy");
        Assert.Equal("0;1;2;4;5;6;7;9;", TestGame.Data.s_cashupgrade_listIndex);
        Assert.Equal("$ 2", TestGame.Text("Canvas/tabB/Module0/txt_ProductionQty"));
        Assert.Equal("x4 Boost", TestGame.Text(ROW + "#8/txt_title"));
    }

    [Fact]
    public void ReachedGoalIsClaimedForGoldAndTheNextTierShows()
    {
        TestGame.NewGame();
        TestGame.Click("GameManager/btn_goals");
        Program.Run(1);
        Assert.Equal("Upgrade VAH building to level 10", TestGame.Text(GOAL + "0/txt_desc"));
        Assert.Equal("Buy 1 Building Upgrades", TestGame.Text(GOAL + "4/txt_desc"));
        // The last Upgrades tier must not ask for more upgrades than exist, or that goal could
        // never be reached.
        Assert.True(FileManager.Instance.GetGoalTarget((int)GoalType.Upgrades, DataConsts.NO_GOALS_CAT - 1) <= FileManager.Instance.GetCashUpgradeNo());
        Assert.False(TestGame.Get<UnityEngine.UI.Button>(GOAL + "0/btn_claim").interactable);

        GameManager.instance.AddMoneyToTotal(1e6);
        Program.Run(1);
        for (int i = 0; i < 10; i++)
        {
            // Module1 starts at Lvl 0, as the prestige test shows, so ten clicks unlock it and
            // bring it to level 10, the first tier's target.
            TestGame.Click("Canvas/tabB/Module1/btn_Upgrade");
        }
        Assert.True(Goals_Handler.instance.icon_alert.gameObject.activeSelf);
        TestGame.Click(GOAL + "0/btn_claim");
        // A new game holds 50 gold, so the claim paid 10.
        Assert.Equal(60, TestGame.Data.n_totalGold);
        Assert.Equal("60", TestGame.Text("Canvas/tabBoosts/txt_gold"));
        Assert.Equal("Upgrade VAH building to level " + FileManager.Instance.GetGoalTarget(0, 1), TestGame.Text(GOAL + "0/txt_desc"));
        Assert.Equal(1, DataManager.Instance.GetGoalData(0).n_goalIndex);
    }

    [Fact]
    public void ClaimingTheLastTierCompletesTheGoal()
    {
        TestGame.NewGame();
        DataManager.Instance.GetGoalData((int)GoalType.Prestige).n_goalIndex = DataConsts.NO_GOALS_CAT - 1;
        // The restart makes the game start from the last-tier index just written to the goal data.
        TestGame.Restart();
        Goals_Handler.instance.CheckGoal(GoalType.Prestige, 1000);
        TestGame.Click("GameManager/btn_goals");
        Program.Run(1);
        TestGame.Click(GOAL + "2/btn_claim");
        Assert.True(DataManager.Instance.GetGoalData((int)GoalType.Prestige).b_goalComplete);
        Assert.Equal("Completed all Missions", TestGame.Text(GOAL + "2/txt_desc"));
        // Once the goal is complete, later progress must not make it claimable again.
        Goals_Handler.instance.CheckGoal(GoalType.Prestige, 2000);
        Assert.False(DataManager.Instance.GetGoalData((int)GoalType.Prestige).b_canClaimGoal);
    }
}
