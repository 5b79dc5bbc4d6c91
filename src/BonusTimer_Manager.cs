/*
 * Shows and hides the HUD timer objects, one slot per HUDTimerType, through a single scene
 * instance.
 */
using UnityEngine;

public class BonusTimer_Manager : MonoBehaviour
{
    public static BonusTimer_Manager instance = null;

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

    public GameObject[] arr_timers = new GameObject[4];

    public void ShowTimer(HUDTimerType type)
    {
        // The enum value indexes arr_timers directly, so it must stay below the array length.
        arr_timers[(int)type].SetActive(true);
    }

    public void HideTimer(HUDTimerType type)
    {
        arr_timers[(int)type].SetActive(false);
    }
}
