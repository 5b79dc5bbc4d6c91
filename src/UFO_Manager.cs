using UnityEngine;

public class UFO_Manager : MonoBehaviour
{
    public static UFO_Manager instance = null;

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

    public static int n_ufoShoot = 0;

    public void ResetUFO()
    {
    }

    public void ForceResetOnPrestige()
    {
    }
}
