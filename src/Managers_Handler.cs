using UnityEngine;

public class Managers_Handler : MonoBehaviour
{
    public static Managers_Handler instance = null;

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

    public bool OnBtnBuyManager(int type)
    {
        return false;
    }

    public void RefreshOnReset()
    {
    }
}
