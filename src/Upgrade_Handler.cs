using UnityEngine;

public class Upgrade_Handler : MonoBehaviour
{
    public static Upgrade_Handler instance = null;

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

    public void PurchaseWithGold(int index)
    {
    }

    public void RefreshGold()
    {
    }

    public void SetCooldownButon(bool enable)
    {
    }
}
