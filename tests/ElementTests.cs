/*
 * Tests the elements tab: converting elements into a production bonus, the element cost of a later
 * row, and a row appearing once its building is unlocked.
 */
using Xunit;

public class ElementTests
{
    [Fact]
    public void ConvertSpendsTheElementsAndRaisesTheBonusProductionAndGoal()
    {
        TestGame.NewGame();
        TestGame.Tab(TabEnum.TAB_ELEMENTS);
        TestGame.Click("Canvas/tabE/arr_elemRows_0/btn_convert");
        Assert.Equal("Not enough elements", TestGame.Text("GameManager/txt_toast"));
        Assert.Equal(0, TestGame.Data.n_elem_convert_total);

        Elements_Handler.instance.AddElements(0, 2);
        Elements_Handler.instance.AddElements(1, 1);
        // The first row takes 2 of element 0 and 1 of element 1, 3 in all, and doubles the first
        // building's $ 1 to $ 2.
        TestGame.Click("Canvas/tabE/arr_elemRows_0/btn_convert");
        Assert.Equal(0, DataManager.Instance.GetElementData(0).n_availElements);
        Assert.Equal(0, DataManager.Instance.GetElementData(1).n_availElements);
        Assert.Equal(3, Elements_Handler.instance.GetTotalElementsUsed());
        Assert.Equal("x2", TestGame.Text("Canvas/tabE/arr_elemRows_0/txt_multiplier"));
        Assert.Equal("$ 2", TestGame.Text("Canvas/tabB/Module0/txt_ProductionQty"));
        Assert.Equal(1, TestGame.Data.n_elem_convert_total);
        Assert.True(DataManager.Instance.GetGoalData((int)GoalType.Element).b_canClaimGoal);
    }

    [Fact]
    public void LaterRowCostsItsOwnElements()
    {
        TestGame.NewGame();
        DataManager.Instance.GetBuildingData(BuildingType.MODULE_CAPSTONE).n_elementCommonIndex = 1;
        Elements_Handler.instance.RefreshElementValues();
        // With the common index at 1, the first row asks for 4 of element 1 and 2 of element 2.
        Assert.Equal("4 " + TextsConsts.arr_elemNameShort[1] + " + 2 " + TextsConsts.arr_elemNameShort[2],
            TestGame.Text("Canvas/tabE/arr_elemRows_0/txt_description"));
    }

    [Fact]
    public void RowShowsOnceItsBuildingIsUnlocked()
    {
        TestGame.NewGame();
        Assert.False(Program.Find("Canvas/tabE/arr_elemRows_1").activeSelf);
        // 60 is the price at which the core loop test unlocks Module1.
        GameManager.instance.AddMoneyToTotal(60);
        Program.Run(1);
        TestGame.Click("Canvas/tabB/Module1/btn_Upgrade");
        Assert.True(Program.Find("Canvas/tabE/arr_elemRows_1").activeSelf);
    }
}
