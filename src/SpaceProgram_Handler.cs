using UnityEngine;

public class SpaceProgram_Handler : MonoBehaviour
{
    public static SpaceProgram_Handler instance = null;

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

    public void UpdateS()
    {
    }

    public bool IsMissionStarted()
    {
        return false;
    }

    public double GetMissionTime()
    {
        return 0;
    }

    public void ShowButtonAnim(string anim)
    {
    }
}
