using UnityEngine;

public class Elements_Handler : MonoBehaviour
{
    public static Elements_Handler instance = null;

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

    public void AddElements(int index, int qty)
    {
    }

    public void RefreshElementValues()
    {
    }

    public void RefreshOnBuildingUnlocked(int index)
    {
    }

    public void RefreshOnPrestige()
    {
    }

    public int GetTotalElementsUsed()
    {
        return 0;
    }

    public bool CheckBonusAchivement()
    {
        return false;
    }
}
