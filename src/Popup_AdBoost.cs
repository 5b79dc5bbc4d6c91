using UnityEngine;

public class Popup_AdBoost : MonoBehaviour
{
    public static Popup_AdBoost instance = null;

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

    public void StartP()
    {
    }
}
