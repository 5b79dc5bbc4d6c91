using UnityEngine;

public class Ad_Manager : MonoBehaviour
{
    public static Ad_Manager instance = null;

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

    public bool IsVideoAdAvailable()
    {
        return false;
    }
}
