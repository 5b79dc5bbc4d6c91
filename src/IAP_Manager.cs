using UnityEngine;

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

    public static bool shopShown = false;

    public int[] arr_goldPacks = new int[] { 100, 300, 700, 1600, 4000, 10000 };

    public string GetPriceExtensionForItem(int index)
    {
        return "";
    }

    public void BuyConsumable(string productId)
    {
    }
}
