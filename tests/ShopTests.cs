/*
 * Checks the shop layout, offer purchases and refusal of an unpaid purchase. A purchase is granted
 * only after StoreService.PayNextPurchase. The path constants point at spawned prefab clones by
 * row and slot, so the assertions depend on which offers are still for sale.
 */
using Store;
using Xunit;

public class ShopTests
{
    const string ROCKET = "Canvas/tabShop/Shop_Manager/spawnRows_0/spawnPoints_1/prefabRocket(Clone)/";
    const string STARTER = "Canvas/tabShop/Shop_Manager/spawnRows_1/spawnPoints_4/prefabStarter(Clone)/";
    const string PACK_0 = "Canvas/tabShop/Shop_Manager/spawnRows_2/spawnPoints_6/prefabItem(Clone)/";

    [Fact]
    public void ShopShowsTheOffersNotYetBoughtThenTheGoldPacks()
    {
        TestGame.NewGame();
        TestGame.Click("GameManager/btn_shop");
        // A new save shows the rocket offer, the starter offer and the first gold pack, with 50
        // gold.
        Assert.Equal("1600", TestGame.Text(ROCKET + "txt_goldQty"));
        Assert.Equal("210", TestGame.Text(STARTER + "txt_goldQty"));
        Assert.Equal("100", TestGame.Text(PACK_0 + "txt_goldQty"));
        Assert.Equal(StoreService.GetPriceText(IAP_Manager.GOLD_ITEM_1), TestGame.Text(PACK_0 + "txt_price"));
        Assert.Equal("50", TestGame.Text("Canvas/tabShop/Shop_Manager/txt_gold_value"));

        // With both offers bought, a restart rebuilds the shop without them: gold packs fill rows
        // 0 and 1 and row 2 is hidden.
        TestGame.Data.b_starterPurchased = true;
        TestGame.Data.b_offerRocketPurchased = true;
        TestGame.Restart();
        // The shop is reached here through Yes on the no-gold confirmation popup.
        Popup_Small.instance.SetContent(SmallPopUpType.POPUP_NOGOLD);
        Popup_Manager.instance.ShowPopup(PopupType.CONFIRMATION, PopupPriority.MEDIUM);
        Program.Run(2);
        TestGame.Click("Popup_Small/prefabText(Clone)/btn_Yes");
        Assert.Equal("100", TestGame.Text("Canvas/tabShop/Shop_Manager/spawnRows_0/spawnPoints_0/prefabItem(Clone)/txt_goldQty"));
        Assert.Equal("10000", TestGame.Text("Canvas/tabShop/Shop_Manager/spawnRows_1/spawnPoints_5/prefabItem(Clone)/txt_goldQty"));
        Assert.False(Program.Find("Canvas/tabShop/Shop_Manager/spawnRows_2").activeSelf);
    }

    [Fact]
    public void PaidOfferGrantsItsGoldAndLeavesTheShop()
    {
        TestGame.NewGame();
        TestGame.Tab(TabEnum.TAB_SHOP);
        // This marks the coming purchase as paid; without it, as in the last test, nothing is
        // granted.
        StoreService.PayNextPurchase();
        TestGame.Click(ROCKET + "btn_buy");
        // 50 starting gold plus the rocket's 1600 gives 1650. The starter then takes the rocket's
        // slot, and its 210 gives 1860.
        Assert.Equal(1650, TestGame.Data.n_totalGold);
        Assert.True(TestGame.Data.b_offerRocketPurchased);
        Assert.Equal("1650", TestGame.Text("Canvas/tabShop/Shop_Manager/txt_gold_value"));
        Assert.Equal("1650", TestGame.Text("GameManager/txt_totalGold"));
        Assert.Equal("210", TestGame.Text("Canvas/tabShop/Shop_Manager/spawnRows_0/spawnPoints_1/prefabStarter(Clone)/txt_goldQty"));

        StoreService.PayNextPurchase();
        // The starter is clicked at its new path, in the rocket's old slot.
        TestGame.Click("Canvas/tabShop/Shop_Manager/spawnRows_0/spawnPoints_1/prefabStarter(Clone)/btn_buy");
        Assert.Equal(1860, TestGame.Data.n_totalGold);
        Assert.True(TestGame.Data.b_starterPurchased);
    }

    [Fact]
    public void UnpaidPurchaseGrantsNothing()
    {
        TestGame.NewGame();
        TestGame.Click("GameManager/btn_shop");
        TestGame.Click(PACK_0 + "btn_buy");
        Assert.Equal(50, TestGame.Data.n_totalGold);
    }
}
