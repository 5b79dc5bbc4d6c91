using UnityEngine;

public class Gift_Handler : MonoBehaviour
{
    public static Gift_Handler instance = null;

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

    public void StartG()
    {
    }

    public void UpdateGift()
    {
    }

    public void HideForTutorial()
    {
    }

    public void ResetGiftOnPrestige()
    {
    }
}
