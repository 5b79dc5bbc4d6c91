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

    public void ShowShop()
    {
    }
}
