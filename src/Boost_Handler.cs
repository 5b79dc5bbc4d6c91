using System.Collections.Generic;
using TMPro;
using UnityEngine.UI;
using UnityEngine;

public class Boost_Handler : MonoBehaviour
{
    public static Boost_Handler instance = null;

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

    public static bool boostResumed = false;

    public SetBoostElement boost_script_1;
    public SetBoostElement boost_script_2;
    public Button btn_boost_1;
    public Button btn_boost_2;
    public GameObject hudTimer_Video;
    public SetBoostHudElement hud_Video;
    public GameObject progressBarTab;
    public List<Color> colorProgressBarList = new List<Color>() { Color.green, Color.red };
    public TextMeshProUGUI txt_timer_x4;
    public TextMeshProUGUI txt_timer_x3;
    public TextMeshProUGUI txt_timer_x10;
    public TextMeshProUGUI txt_timer_x50;
    public SimpleAnim script_moneyAnim;

    public bool boostHandlerStarted = false;

    public void UpdateB()
    {
    }

    public void Save()
    {
    }

    public void Resume()
    {
    }

    public void ResetAll(bool prestige)
    {
    }

    public void CheckBoostLock()
    {
    }

    public void RefreshBoostValues()
    {
    }

    public void StartBoost(BoostType type)
    {
    }

    public bool IsBoostVideoAdRunning()
    {
        return false;
    }
}
