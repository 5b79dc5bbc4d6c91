/*
 * Owns one Boost per BoostType, built in Start from game data and constants, and links them to the
 * two boost buttons, HUD timers and saved boost data. StartBoost starts a boost, or stacks it if
 * it is already running, then saves every boost. UpdateB steps every boost. Resume restores saved
 * state unless boostResumed is already set. A video boost that was running when the game resumed
 * is held off until the idle count ends, then started again.
 */
using System.Collections;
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

    /// <summary>
    /// Static, so it is shared across handler instances; Resume sets it and Start clears it.
    /// </summary>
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

    /// <summary>
    /// Set at the end of Start, once arr_boosts exists and saved data has been restored.
    /// </summary>
    public bool boostHandlerStarted = false;

    /// <summary>
    /// One boost per BoostType, in its order.
    /// </summary>
    private Boost[] arr_boosts;

    void Start()
    {
        GameData data = DataManager.Instance.GetGameData();
        // The order must follow BoostType, because StartBoost, GetBoost, Save and Resume index by
        // its value. The gold warp has neither duration nor cooldown; the video and gold boosts
        // have no cooldown.
        arr_boosts = new Boost[]
        {
            new Boost(data.f_boost_duration_x4, data.f_boost_cooldown_x4, BoostType.BOOST_X4),
            new Boost(data.f_boost_duration_x3, data.f_boost_cooldown_x3, BoostType.BOOST_X3),
            new Boost(DataConsts.f_bv_duration, 0, BoostType.BOOST_VIDEO),
            new Boost(0, 0, BoostType.BOOST_GOLD_2H),
            new Boost(DataConsts.f_bgold_duration, 0, BoostType.BOOST_GOLD_10X),
            new Boost(DataConsts.f_bgold_duration, 0, BoostType.BOOST_GOLD_50X)
        };
        btn_boost_1.onClick.AddListener(() => OnClickBoost(BoostType.BOOST_X4));
        btn_boost_2.onClick.AddListener(() => OnClickBoost(BoostType.BOOST_X3));
        hud_Video.SetBonusValue(AdV_Manager.Instance.GetAdBoost());
        // Cleared so the Resume below restores saved state even if the static flag was left set.
        boostResumed = false;
        Resume();
        boostHandlerStarted = true;
    }

    void OnClickBoost(BoostType type)
    {
        GameData data = DataManager.Instance.GetGameData();
        // Only X4 and X3 reach this method; any type other than X4 reads the x3 lock.
        if (type == BoostType.BOOST_X4 ? data.b_boost_x4_locked : data.b_boost_x3_locked)
        {
            GameManager.instance.ShowToast(LocalizationManager.instance.GetText(TextKeys.txt_booster_unlock));
            return;
        }
        StartBoost(type);
    }

    /// <summary>
    /// Starts a boost; a running video boost stacks one more video (up to n_maxBoostAds), a running
    /// gold boost one more duration.
    /// </summary>
    public void StartBoost(BoostType type)
    {
        Boost boost = arr_boosts[(int)type];
        // A running boost keeps its current time instead of starting over.
        if (!boost.IsRunning())
        {
            boost.Start(type);
        }
        if (type == BoostType.BOOST_VIDEO)
        {
            boost.AddMoreVideoAds();
            hudTimer_Video.SetActive(true);
        }
        else if (type == BoostType.BOOST_GOLD_10X || type == BoostType.BOOST_GOLD_50X)
        {
            boost.AddBoostToStack();
        }
        else if (type == BoostType.BOOST_X4 || type == BoostType.BOOST_X3)
        {
            // The cast keeps the number, so the timer shown is the HUDTimerType whose value
            // matches: 0 for X4, 1 for X3.
            BonusTimer_Manager.instance.ShowTimer((HUDTimerType)type);
        }
        Save();
    }

    public Boost GetBoost(BoostType type)
    {
        return arr_boosts[(int)type];
    }

    public void UpdateB()
    {
        foreach (Boost boost in arr_boosts)
        {
            boost.Update();
        }
    }

    public void Save()
    {
        for (int i = 0; i < DataConsts.NO_BOOST; i++)
        {
            BoostData data = DataManager.Instance.GetBoostData(i);
            // Each slot is fetched, filled by ref and stored back under the same index.
            arr_boosts[i].Save(ref data);
            DataManager.Instance.SetBoostData(i, data);
        }
    }

    /// <summary>
    /// Restores every boost from its saved data, once after start and after each return.
    /// </summary>
    public void Resume()
    {
        if (boostResumed)
        {
            return;
        }
        boostResumed = true;
        for (int i = 0; i < DataConsts.NO_BOOST; i++)
        {
            arr_boosts[i].Resume(DataManager.Instance.GetBoostData(i));
        }
        // Padlocks are set after restoring, from the lock flags in game data.
        CheckBoostLock();
        if (IsBoostVideoAdRunning())
        {
            // The idle count pays the video boost's seconds itself, so it must see production
            // without it; the boost is back once that count has run.
            AdV_Manager.Instance.StopBoost(BoostType.BOOST_VIDEO);
            GameManager.instance.RefreshAllBuildings();
            StartCoroutine(WaitIdleAndRestartVideoBoost());
        }
    }

    IEnumerator WaitIdleAndRestartVideoBoost()
    {
        // WaitWhile checks the condition again each frame until GameManager.getIdleSet is false.
        yield return new WaitWhile(() => GameManager.getIdleSet);
        // The boost may have ended during the wait, so it is checked again before production is
        // raised.
        if (IsBoostVideoAdRunning())
        {
            AdV_Manager.Instance.StartBoost(BoostType.BOOST_VIDEO, true);
            GameManager.instance.RefreshAllBuildings();
        }
    }

    /// <summary>
    /// Clears every boost; on a reset or prestige also its production, timers and buttons.
    /// </summary>
    public void ResetAll(bool prestige)
    {
        for (int i = 0; i < DataConsts.NO_BOOST; i++)
        {
            arr_boosts[i].Reset();
            if (prestige)
            {
                // On prestige each boost also loses its production effect, its running state and
                // its cooldown; the loop index serves as the BoostType.
                AdV_Manager.Instance.StopBoost((BoostType)i);
                arr_boosts[i].StopBoostRunning((BoostType)i);
                arr_boosts[i].StopBoostCooldwon((BoostType)i);
            }
        }
        if (prestige)
        {
            hudTimer_Video.SetActive(false);
            progressBarTab.SetActive(false);
            Upgrade_Handler.instance.SetCooldownButon(false);
            // The x4 and x3 boosts take the durations and cooldowns that game data holds now.
            RefreshBoostValues();
            CheckBoostLock();
        }
    }

    public void CheckBoostLock()
    {
        boost_script_1.SetPadlock(DataManager.Instance.GetGameData().b_boost_x4_locked);
        boost_script_2.SetPadlock(DataManager.Instance.GetGameData().b_boost_x3_locked);
    }

    public void RefreshBoostValues()
    {
        GameData data = DataManager.Instance.GetGameData();
        arr_boosts[(int)BoostType.BOOST_X4].RefreshBoostValues(data.f_boost_duration_x4, data.f_boost_cooldown_x4);
        arr_boosts[(int)BoostType.BOOST_X3].RefreshBoostValues(data.f_boost_duration_x3, data.f_boost_cooldown_x3);
    }

    public bool IsBoostVideoAdRunning()
    {
        return arr_boosts[(int)BoostType.BOOST_VIDEO].IsRunning();
    }
}
