using UnityEngine;

public class ShopScreenSelector : MonoBehaviour
{
    public static ShopScreenSelector instance = null;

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

    /// <summary>
    /// Brings the shop tab forward and lays out the shop.
    /// </summary>
    public void ShowShop()
    {
        Tab_Handler.instance.SetFocus(TabEnum.TAB_SHOP);
        Shop_Manager.instance.OnShow();
    }
}
