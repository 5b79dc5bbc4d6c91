/*
 * Sells gold through StoreService. GetPriceExtensionForItem reads the price text of a shop slot.
 * BuyConsumable buys a product id and, only on PAID, credits gold by the id's slot in
 * arr_products, then refreshes the HUD and the shop.
 */
using System;
using UnityEngine;
using Store;

public class IAP_Manager : MonoBehaviour
{
    public static IAP_Manager instance = null;

    void Awake()
    {
        if (instance == null)
        {
            instance = this;
        }
        else if (instance != this)
        {
            Destroy(gameObject);
        }
    }

    public const string GOLD_ITEM_1 = "gold_item_1";
    public const string GOLD_ITEM_2 = "gold_item_2";
    public const string GOLD_ITEM_3 = "gold_item_3";
    public const string GOLD_ITEM_4 = "gold_item_4";
    public const string GOLD_ITEM_5 = "gold_item_5";
    public const string GOLD_ITEM_6 = "gold_item_6";
    public const string GOLD_STARTER_1 = "gold_starter_1";
    public const string GOLD_STARTER_3 = "gold_starter_3";

    /// <summary>
    /// Set before every purchase, whatever its result, and read elsewhere when the app returns.
    /// </summary>
    public static bool shopShown = false;

    /// <summary>
    /// Gold for slots 0-5, in the order of GOLD_ITEM_1 to GOLD_ITEM_6.
    /// </summary>
    public int[] arr_goldPacks = new int[] { 100, 300, 700, 1600, 4000, 10000 };

    /// <summary>
    /// The shop's slots: 0-5 the gold packs, 6 the rocket offer, 8 the starter pack (7 is not sold).
    /// </summary>
    private readonly string[] arr_products = { GOLD_ITEM_1, GOLD_ITEM_2, GOLD_ITEM_3, GOLD_ITEM_4, GOLD_ITEM_5, GOLD_ITEM_6, GOLD_STARTER_1, null, GOLD_STARTER_3 };

    public string GetPriceExtensionForItem(int index)
    {
        return StoreService.GetPriceText(arr_products[index]);
    }

    public void BuyConsumable(string productId)
    {
        // The store's purchase screen takes the app to the background; the idle popup is skipped on return.
        shopShown = true;

        // Any result other than PAID changes no data.
        if (StoreService.Purchase(productId) != PurchaseResult.PAID)
        {
            return;
        }

        GameData data = DataManager.Instance.GetGameData();
        // Slots 0-5 index arr_goldPacks; for example, gold_item_3 sits at slot 2 and adds 700.
        int index = Array.IndexOf(arr_products, productId);
        if (index < 6)
        {
            data.n_totalGold += arr_goldPacks[index];
        }
        else if (productId == GOLD_STARTER_1)
        {
            // The rocket offer adds a fixed 1600 gold and sets its purchased flag.
            data.n_totalGold += 1600;
            data.b_offerRocketPurchased = true;
        }
        else
        {
            // Any other paid id, the starter pack at slot 8, takes its gold amount from the config
            // data.
            data.n_totalGold += DataManager.Instance.GetConfigData().n_starterPack_gold;
            data.b_starterPurchased = true;
        }

        GameManager.instance.RefreshHUD();
        Shop_Manager.instance.ForceRefreshLayout();
        Shop_Manager.instance.RefreshShopHUD();
    }
}
