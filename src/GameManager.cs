using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using TMPro;
using UnityEngine.UI;
using System;
using System.Text;

public class GameManager : MonoBehaviour
{
    private readonly string TAG = "[GameManager] ";

    public static bool s_pauseUpdate = false;

    public TextMeshProUGUI txt_totalMoney;

    public TextMeshProUGUI txt_totalGold;
    public TextMeshProUGUI txt_spaceRacePoints;

    public static string s_gameVersion = "1.0.0";
    private static string s_gameCode = "335L4";

    // Gameplay module prefabs

    public GameObject[] modules = new GameObject[DataConsts.NO_MODULES];

    private GameplayModule[] buildings;

    public Button btn_cheatMoney;
    public Button btn_setSave;
    public Button btn_videoAd;
    public Button btn_rocket;
    public GameObject popUpVideo;
    public TextMeshProUGUI txt_playFabID;
    public Button btn_specialOffer;
    [Header("Upgrade Multiplier")]
    public GameObject p_upgradeMultiplierObj;
    
    [Header("DEBUG")]
    public Button btn_debugMenu;
    public GameObject fpsDisplay;

    private ToastManager toastManager;

    // GAME LOGIC
    int n_counterModifier = 0;
    int n_rocketLvl = 0;
    double f_totalMoney = 0d;
    int n_totalGold = 0;

    private readonly float IDLE_WAIT = 1f;

    private static readonly float WAIT_AD_ANIM = 10f;
    private static readonly float WAIT_AD_BTN_SHOW = 1f;
    private static readonly float WAIT_ROCKET_ANIM = 5f;
    private static readonly float WAIT_NEWS = 2f;

    int[] arr_moneySec;
    bool b_updateMoneySec = false;

    public static bool gameInit = false;

    //achievement flags
    bool b_achiev20M_Sent = false;
    bool b_achiev1B_Sent = false;
    bool b_achievGold = false;
    bool b_achievFounder = false;

    //ads flags
    bool videoAdClicked = false;
    bool setShowAdAnim = false;
    bool setShowAdShake = false;
    public static bool videoAdDisplayed = false;

    public static bool getIdleSet = false;
    bool showVideoAdBtn = false;

    bool pauseSetOnce = false;

    public static bool showRateToastFlag = false;

    //players params
    public static string s_playerId;
    public static double f_playedTimestamp = 0d;
    public static bool s_hasIdle = true;

    private float selectiveUpdateTime = 0f;
    private float videoAdUpdateTime = 0f;

    StringBuilder p_sb;

    #region Singleton

    public static GameManager instance;

    #endregion

    void Awake()
    {
        Application.targetFrameRate = 30;
        Screen.sleepTimeout = SleepTimeout.NeverSleep;



        if (instance == null)
        {
            instance = this;
        }
        else if (instance != this)
        {
            Destroy(gameObject);
        }

        p_sb = new StringBuilder();

        Init();
    }

    // Start is called before the first frame update
    void Start()
    {
        

        if (DataManager.Instance.GetGameData().SAVE_VERSION == 0)
        {
            DataManager.Instance.GetGameData().SAVE_VERSION = DataConsts.CURRENT_SAVE_VERSION;
        }

        if (s_gameVersion.Equals("1.1.14"))
        {
            if (DataManager.Instance.GetGameData().f_stat_timePlayed >= 864000d)
            {
                DataManager.Instance.GetGameData().f_stat_timePlayed = 0d;
            }
        }
        

        btn_cheatMoney.GetComponent<Button>().onClick.AddListener(OnClickCheatMoney);

        btn_setSave.GetComponent<Button>().onClick.AddListener(OnClickResetSave);

        btn_videoAd.gameObject.SetActive(false);

        buildings = new GameplayModule[DataConsts.NO_MODULES];
        for (int i = 0; i < DataConsts.NO_MODULES; i++)
        {
            buildings[i] = modules[i].GetComponent<GameplayModule>();
        }

        b_updateMoneySec = false;

        txt_totalMoney.text = Utils.FormatMoney(f_totalMoney, false);
        txt_totalGold.text = n_totalGold.ToString();

        if (!getIdleSet)
        {
            StartCoroutine(WaitAndGetIdleProduction(IDLE_WAIT));
            getIdleSet = true;

        }

        gameInit = true;

        f_playedTimestamp = TimeManager.GetNowTime();

        GooglePlayGames.PlayGamesPlatform.Activate();
        Social.localUser.Authenticate((bool success) => {
        });

        Popup_IdleProfits.instance.StartW();
        SpaceProgram_Handler.instance.StartP();
        Popup_AdBoost.instance.StartP();
        Gift_Handler.instance.StartG();

        toastManager = gameObject.GetComponent<ToastManager>();

        

        //tutorial v1
        if (DataManager.Instance.GetGameData().n_launchCount > 1 && !DataManager.Instance.GetGameData().b_tutorialStarted)
        {
            DataManager.Instance.GetGameData().b_tutorialFinished = true;
        }

        if (!DataManager.Instance.GetGameData().b_tutorialFinished)
        {
            Tutorial_Manager.instance.Resume();

            Gift_Handler.instance.HideForTutorial();
        }

        if (buildings[(int)BuildingType.MODULE_ARMY].IsUnlocked())
        {
            DataManager.Instance.GetGameData().b_boost_x4_locked = false;
        }

        if (buildings[(int)BuildingType.MODULE_TOURISM].IsUnlocked())
        {
            DataManager.Instance.GetGameData().b_boost_x3_locked = false;
        }

        RefreshSpaceRacePointsDisp();
    }

    void OnLogin(bool success)
    {
        Debug.Log("GPlay status: "+ success);
    }

    IEnumerator WaitAndGetIdleProduction(float time)
    {
        yield return new WaitForSeconds(time);

        GetIdleProduction();
    }

    IEnumerator WaitAndShowVideoAdBtn()
    {
        yield return new WaitForSeconds(WAIT_AD_BTN_SHOW);

        showVideoAdBtn = true;

        setShowAdAnim = false;
    }

    IEnumerator WaitAndShowAnim(GameObject obj, string anim, float time)
    {
        yield return new WaitForSeconds(time);

        if (!videoAdClicked)
        {
            PlayAnimation(obj, anim);
        }

        setShowAdShake = false;
    }

    void Init()
    {
        FileManager.Instance.Init();

        DataManager.Instance.Init();
        DataManager.Instance.Read();

        LocalizationManager.instance.LoadText(0);

        DataManager.Instance.GetGameData().n_launchCount++;

        AdV_Manager.Instance.Init();
        UpgradeManager.Instance.Init();
        s_playerId = SystemInfo.deviceUniqueIdentifier;
        s_gameVersion = Application.version;

        if (!DataManager.Instance.GetGameData().b_gold_adjust)
        {
            if (!DataManager.Instance.GetGameData().b_firstLaunch)
            {
                DataManager.Instance.GetGameData().n_totalGold = DataManager.Instance.GetGameData().n_totalGold * 10;
                DataManager.Instance.GetGameData().b_gold_adjust = true;
            }
        }

        if (DataManager.Instance.GetGameData().b_firstLaunch)
        {
            DataManager.Instance.GetGameData().b_firstLaunch = false;
            DataManager.Instance.GetGameData().b_gold_adjust = true;
            DataManager.Instance.GetGameData().f_first_timeStamp = TimeManager.GetNowTime();
        }

        f_totalMoney = DataManager.Instance.GetGameData().f_totalMoney;

        n_totalGold = DataManager.Instance.GetGameData().n_totalGold;

        arr_moneySec = new int[DataConsts.NO_MODULES];

        n_counterModifier = DataManager.Instance.GetGameData().n_buildingUpgradeModifier;

        DataManager.Instance.Save();
        try
        {
            IronSource.Agent.init("YOUR_IRONSOURCE_APP_KEY", IronSourceAdUnits.REWARDED_VIDEO);
        }
        catch (Exception ex)
        {
            Debug.Log(TAG + "Ad Init Failed: " + ex.ToString());
        }

        if (!Facebook.Unity.FB.IsInitialized)
        {
            // Initialize the Facebook SDK
            Facebook.Unity.FB.Init(() => {
                Facebook.Unity.FB.ActivateApp();
            });
        }
        else
        {
            // Already initialized, signal an app activation App Event
            Facebook.Unity.FB.ActivateApp();
        }
    }

    

    // Update is called once per frame
    void Update()
    {
        if (!s_pauseUpdate)
        {
            for (int i = 0; i < DataConsts.NO_MODULES; i++)
            {
                buildings[i].UpdateM();
            }

            Boost_Handler.instance.UpdateB();
            
            Gift_Handler.instance.UpdateGift();

            videoAdUpdateTime += Time.deltaTime;

            if (showVideoAdBtn && videoAdUpdateTime > 1d)
            {
                videoAdUpdateTime = 0;

                if (Ad_Manager.instance.IsVideoAdAvailable() || Boost_Handler.instance.IsBoostVideoAdRunning())
                {
                    ShowVideoAdBtn();
                    showVideoAdBtn = false;
                }
                else
                {
                    HideVideoAdBtn();
                }
            }
        }

        SpaceProgram_Handler.instance.UpdateS();
    }

    private void OnApplicationQuit()
    {
        if (Boost_Handler.instance.boostHandlerStarted)
        {
            try
            {
                Boost_Handler.instance.Save();
            }
            catch (Exception ex)
            {

            }

            
        }

        DataManager.Instance.GetGameData().f_stat_timePlayed += f_playedTimestamp > 0 ? TimeManager.GetTimeDiff(f_playedTimestamp) : 0;
        f_playedTimestamp = 0;

        if (!pauseSetOnce)
        {
#if !UNITY_EDITOR
            pauseSetOnce = true;
#endif
            DataManager.Instance.GetGameData().f_idleTimestamp = TimeManager.GetNowTime();
            DataManager.Instance.GetGameData().f_boostTimestamp = 0;
            DataManager.Instance.GetGameData().f_boostProductionTime = 0;
        }

        DataManager.Instance.Save();

        string[] keys = new string[1];
        keys[0] = "session_time";
        double[] values = new double[1];
        values[0] = Time.timeSinceLevelLoad;
        AnalyticsManager.instance.SendEvent("Quit_Game", keys, values);
    }

    private void OnApplicationFocus(bool hasFocus)
    {
        if (hasFocus)
        {
#if !UNITY_EDITOR
            pauseSetOnce = false;
#endif

            Notification_Handler.instance.CancelAllNotif();

            s_hasIdle = true;

            if (gameInit)
            {
                if (!getIdleSet)
                {
                    StartCoroutine(WaitAndGetIdleProduction(IDLE_WAIT));
                    getIdleSet = true;

                }

                f_playedTimestamp = TimeManager.GetNowTime();
                //resume boosts
                Boost_Handler.instance.Resume();
            }
            
            if (showRateToastFlag)
            {
                showRateToastFlag = false;

                ShowToast(string.Format(LocalizationManager.instance.GetText(TextKeys.txt_gold_cost), 5));
            }

        }
        else
        {

            if (Boost_Handler.instance.boostHandlerStarted)
            {
                try
                {
                    Boost_Handler.instance.Save();
                }
                catch (Exception ex)
                {

                }
            }

            Boost_Handler.boostResumed = false;

            DataManager.Instance.GetGameData().f_stat_timePlayed += f_playedTimestamp > 0 ? TimeManager.GetTimeDiff(f_playedTimestamp) : 0;
            f_playedTimestamp = 0;

            if (!pauseSetOnce)
            {
#if !UNITY_EDITOR
            pauseSetOnce = true;
#endif
                DataManager.Instance.GetGameData().f_idleTimestamp = TimeManager.GetNowTime();
                DataManager.Instance.GetGameData().f_boostTimestamp = 0;
                DataManager.Instance.GetGameData().f_boostProductionTime = 0;
            }

            DataManager.Instance.Save();

            if (DataManager.Instance.GetGameData().b_notifOn)
            {
                if (SpaceProgram_Handler.instance.IsMissionStarted())
                {
                    Notification_Handler.instance.ScheduleLocalNotification(LocalNotifType.LOCAL_NOTIF_SP, SpaceProgram_Handler.instance.GetMissionTime());
                }

                Notification_Handler.instance.ScheduleLocalNotification(LocalNotifType.LOCAL_NOTIF_22H);
                Notification_Handler.instance.ScheduleLocalNotification(LocalNotifType.LOCAL_NOTIF_72H);
            }
        }
    }

    private void OnApplicationPause(bool pause)
    {
        if (!pause)
        {
#if !UNITY_EDITOR
            pauseSetOnce = false;
#endif

            Notification_Handler.instance.CancelAllNotif();

            s_hasIdle = true;

            if (gameInit)
            {
                if (!getIdleSet)
                {
                    StartCoroutine(WaitAndGetIdleProduction(IDLE_WAIT));
                    getIdleSet = true;

                }

                f_playedTimestamp = TimeManager.GetNowTime();
                //resume boosts
                Boost_Handler.instance.Resume();
            }
            

            // Check if FB SDK is initialized
            if (Facebook.Unity.FB.IsInitialized)
            {
                Facebook.Unity.FB.ActivateApp();
            }
            else
            {
                //Handle FB.Init
                Facebook.Unity.FB.Init(() => {
                    Facebook.Unity.FB.ActivateApp();
                });
            }
        }
        else
        {
            Boost_Handler.boostResumed = false;
            DataManager.Instance.GetGameData().f_stat_timePlayed += f_playedTimestamp > 0 ? TimeManager.GetTimeDiff(f_playedTimestamp) : 0;
            f_playedTimestamp = 0;

            if (!pauseSetOnce)
            {

#if !UNITY_EDITOR
                pauseSetOnce = true;
#endif

                DataManager.Instance.GetGameData().f_idleTimestamp = TimeManager.GetNowTime();
                DataManager.Instance.GetGameData().f_boostTimestamp = 0;
                DataManager.Instance.GetGameData().f_boostProductionTime = 0;
                DataManager.Instance.Save();
            }
        }

        IronSource.Agent.onApplicationPause(pause);
    }

    public void PlayAnimation(GameObject obj, string anim)
    {
        obj.GetComponent<AnimPopup>().PlayAnim(anim);
    }

    void ShowVideoAdBtn()
    {
        if (btn_videoAd)
        {
            btn_videoAd.gameObject.SetActive(true);
            btn_videoAd.GetComponent<AnimButton>().ShowAnim();
        }
    }

    void HideVideoAdBtn()
    {
        if (btn_videoAd)
        {
            btn_videoAd.GetComponent<AnimButton>().HideAnim();
            btn_videoAd.gameObject.SetActive(false);
        }
    }

    public void SetShowVideoAdBtn()
    {
        showVideoAdBtn = true;
    }

    public void OnClickSpecialOffer()
    {
    }
    
    public void OnClickResetAllBtn(bool prestige = false)
    {
        f_totalMoney = 0;
        txt_totalMoney.text = "$ 0";
        DataManager.Instance.GetGameData().n_buildingUpgradeModifier = 0;
        n_counterModifier = 0;

        if (prestige)
        {
            DataManager.Instance.Prestige();
        }
        else
        {
            DataManager.Instance.ResetAllData();
            txt_totalGold.text = "0";
        }

        Managers_Handler.instance.RefreshOnReset();

        UFO_Manager.instance.ForceResetOnPrestige();
        
        Boost_Handler.instance.ResetAll(true);

        for (int i = 0; i < DataConsts.NO_MODULES; i++)
        {
            buildings[i].ResetAllData();
        }

        Buildings_Handler.instance.ResetAll();

        Gift_Handler.instance.ResetGiftOnPrestige();

        if (p_upgradeMultiplierObj)
        {
            p_upgradeMultiplierObj.GetComponent<BuildingUpgradeMultiplier>().ResetOnPrestige();
        }
    }

    public void OnClickCheatMoney()
    {
        Notification_Handler.instance.SetSimpleNotif(10, "Hello");
    }
    
    public void OnClickResetSave()
    {
        OnClickResetAllBtn();
    }

    public void OnClickUpgradeMulti(int index)
    {
        SoundManager.instance.PlaySFX(SFX.CLICK);

        DataManager.Instance.GetGameData().n_noBtnClicks++;

        DataManager.Instance.GetGameData().n_buildingUpgradeModifier = index;
        
        for (int i = 0; i < DataConsts.NO_MODULES; i++)
        {
            buildings[i].CalculateUpgradeData(n_counterModifier);
            buildings[i].Refesh();
        }
    }

    public void AddMoneyToTotal(double value)
    {
        f_totalMoney += value;
        txt_totalMoney.text = Utils.FormatMoney(f_totalMoney, false);
        DataManager.Instance.GetGameData().f_totalMoney = f_totalMoney;
        DataManager.Instance.GetGameData().f_lifetimeMoney += value;
        DataManager.Instance.Save();

        CheckMoneyTutorial();

        //achievements
        if (!b_achiev20M_Sent)
        {
            if (DataManager.Instance.GetGameData().f_lifetimeMoney > 20000000d)
            {
                AnalyticsManager.instance.SendAchievement("ACHIEVEMENT_ID_OVER_20M");

                b_achiev20M_Sent = true;
            }
        }

        if (!b_achiev1B_Sent)
        {
            if (DataManager.Instance.GetGameData().f_lifetimeMoney > 1000000000d)
            {
                AnalyticsManager.instance.SendAchievement("ACHIEVEMENT_ID_OVER_1B");

                b_achiev1B_Sent = true;
            }
        }
        
    }

    public bool SubstractMoney(double value)
    {
        if (value <= f_totalMoney)
        {
            f_totalMoney -= value;
            DataManager.Instance.GetGameData().f_totalMoney = f_totalMoney;
            DataManager.Instance.Save();
            txt_totalMoney.text = Utils.FormatMoney(f_totalMoney, false);
            return true;
        }

        return false;
    }

    public bool SubstractGold(int value)
    {
        n_totalGold = DataManager.Instance.GetGameData().n_totalGold;

        if (n_totalGold < 0)
        {
            n_totalGold = Math.Abs(n_totalGold);
        }

        if (value < 0)
        {
            value = Math.Abs(value);
        }

        if (value <= n_totalGold)
        {
            n_totalGold -= value;
            
            DataManager.Instance.GetGameData().n_totalGold = n_totalGold;
            DataManager.Instance.GetGameData().n_spentGold += value;
            DataManager.Instance.Save();
            txt_totalGold.text = n_totalGold.ToString();

            //check for achievements
            if (!b_achievGold)
            {
                if (DataManager.Instance.GetGameData().n_spentGold >= 1000)
                {
                    b_achievGold = true;

                    AnalyticsManager.instance.SendAchievement("ACHIEVEMENT_ID_GOLD");
                }
            }

            if (!b_achievFounder)
            {
                if (DataManager.Instance.GetGameData().n_spentGold >= 500)
                {
                    b_achievFounder = true;

                    AnalyticsManager.instance.SendAchievement("ACHIEVEMENT_ID_FOUNDER");
                }
            }

            return true;
        }
        return false;
    }

    public bool HasEnoughGold(int value)
    {
        n_totalGold = DataManager.Instance.GetGameData().n_totalGold;

        if (n_totalGold < 0)
        {
            n_totalGold = Math.Abs(n_totalGold);
        }

        if (value < 0)
        {
            value = Math.Abs(value);
        }

        if (value <= n_totalGold)
        {
            return true;
        }

        return false;
    }

    public bool SubstractDarkMatter(double value)
    {
        if (value <= AdV_Manager.Instance.GetUsableDarkMatter())
        {
            DataManager.Instance.GetGameData().f_spentDarkMatter += value;

            DataManager.Instance.Save();
            return true;
        }
        return false;
    }
    

    public void SetMoneyPerSecond(int value, int index)
    {
        b_updateMoneySec = true;
        arr_moneySec[index] = value;
    }

    public void RefreshAllBuildings()
    {
        if (buildings == null)
        {
            return;
        }

        for (int i = 0; i < DataConsts.NO_MODULES; i++)
        {
            RefreshBuilding(i);
        }
    }

    public void RefreshBuilding(int index)
    {
        buildings[index].Refesh();
    }

    public void RefreshAllBuildingsBoost()
    {
        if (buildings == null)
        {
            return;
        }

        for (int i = 0; i < DataConsts.NO_MODULES; i++)
        {
            buildings[i].CheckBoostStop();
        }
    }

    public void RefreshHUD()
    {
        f_totalMoney = DataManager.Instance.GetGameData().f_totalMoney;
        txt_totalMoney.text = Utils.FormatMoney(f_totalMoney, false);

        n_totalGold = DataManager.Instance.GetGameData().n_totalGold;
        txt_totalGold.text = n_totalGold.ToString();
        Upgrade_Handler.instance.RefreshGold();
    }

    public void GetIdleProduction()
    {
        double idleProfits = 0;
        double timeDiff = 0;

        s_hasIdle = false;

        timeDiff = TimeManager.GetTimeDiff(DataManager.Instance.GetGameData().f_idleTimestamp);

        double timeDiff_boost = 0;
        double boostedPeriod = 0;
        if (DataManager.Instance.GetGameData().f_boostTimestamp > 0)
        {
            timeDiff_boost = DataManager.Instance.GetGameData().f_idleTimestamp - DataManager.Instance.GetGameData().f_boostTimestamp;
            boostedPeriod = DataManager.Instance.GetGameData().f_boostProductionTime - timeDiff_boost;
        }

        if (boostedPeriod < 0)
        {
            boostedPeriod = 0;
        }

        if (timeDiff < 0)
        {
            timeDiff = 0;
        }

        for (int i = 0; i < DataConsts.NO_MODULES; i++)
        {
            if (buildings[i].isModuleInit)
            {
                idleProfits += buildings[i].GetIdleProduction(timeDiff, boostedPeriod);
            }
        }

        //adjust gold idle bonus
        if (DataManager.Instance.GetGameData().f_timestamp_gold_idleBonus > 0)
        {
            double timeDiff_gold_idleBonus = TimeManager.GetTimeDiff(DataManager.Instance.GetGameData().f_timestamp_gold_idleBonus);

            double time_gold_idleBonus = Math.Min(timeDiff, timeDiff_gold_idleBonus);

            int stack_gold_idleBonus = DataManager.Instance.GetGameData().n_gold_idleBonusStack;

            if (time_gold_idleBonus > DataConsts.f_gold_4x_idle_duration * stack_gold_idleBonus)
            {
                time_gold_idleBonus = DataConsts.f_gold_4x_idle_duration * stack_gold_idleBonus;
            }

            int subStack = (int)Math.Floor(time_gold_idleBonus / DataConsts.f_gold_4x_idle_duration);


            if (DataConsts.f_gold_4x_idle_duration * stack_gold_idleBonus < timeDiff_gold_idleBonus)
            {
                //fully set expired
                DataManager.Instance.GetGameData().f_timestamp_gold_idleBonus = 0;
                DataManager.Instance.GetGameData().n_gold_idleBonusStack = 0;
            }
            else
            {
                stack_gold_idleBonus = stack_gold_idleBonus - subStack;

                if (stack_gold_idleBonus < 0)
                {
                    stack_gold_idleBonus = 0;
                }


                //partially expired
                if (subStack > 0)
                {
                    DataManager.Instance.GetGameData().f_timestamp_gold_idleBonus += subStack * DataConsts.f_gold_4x_idle_duration;
                }

                DataManager.Instance.GetGameData().n_gold_idleBonusStack = stack_gold_idleBonus;
            }

            double avarage_gold_idleBonus = timeDiff > 0 ? idleProfits / timeDiff : 0;

            double calc_gold_idleBonus = time_gold_idleBonus * avarage_gold_idleBonus * (DataConsts.f_gold_4x_idle_val - 1);

            idleProfits += calc_gold_idleBonus;
        }
        //adjust gold idle bonus end

        if (DataManager.Instance.GetGameData().b_boostIdleActive)
        {
            DataManager.Instance.GetGameData().f_idleProductionQty += idleProfits * DataConsts.BOOST_IDLE_2X;
        }
        else
        {
            DataManager.Instance.GetGameData().f_idleProductionQty += idleProfits;
        }

        DataManager.Instance.GetGameData().f_idleProductionTime += timeDiff;

        if (!Settings_Handler.achieShown && !IAP_Manager.shopShown && !videoAdDisplayed && DataManager.Instance.GetGameData().f_idleProductionTime >= 10
            && Tutorial_Manager.instance.IsPaused())
        {
            if (DataManager.Instance.GetGameData().f_idleProductionQty > 0)
            {
                s_hasIdle = true;
                Popup_IdleProfits.instance.SetContent(DataManager.Instance.GetGameData().f_idleProductionQty, DataManager.Instance.GetGameData().f_idleProductionTime);
                Popup_Manager.instance.ShowPopup(PopupType.IDLE_PROFITS, PopupPriority.HIGH);
            }
            else
            { 
                SetShowVideoAdBtn();

                DataManager.Instance.GetGameData().f_idleProductionQty = 0;
                DataManager.Instance.GetGameData().f_idleProductionTime = 0;
            }
        }
        else
        {
            if (DataManager.Instance.GetGameData().f_idleProductionQty > 0)
            {
                AddMoneyToTotal(DataManager.Instance.GetGameData().f_idleProductionQty);
                p_sb.Length = 0;
                p_sb.Append(LocalizationManager.instance.GetText(TextKeys.txt_idlepopup_title));
                p_sb.Append(" ");
                p_sb.Append(Utils.FormatMoney(DataManager.Instance.GetGameData().f_idleProductionQty, true));
                ShowToast(p_sb.ToString());
            }

            SetShowVideoAdBtn();

            DataManager.Instance.GetGameData().f_idleProductionQty = 0;
            DataManager.Instance.GetGameData().f_idleProductionTime = 0;
        }

        ResetIdlePopupFlags();

        getIdleSet = false;
    }

    void ResetIdlePopupFlags()
    {
        if(videoAdDisplayed)
        {
            videoAdDisplayed = false;
        }

        if (Settings_Handler.achieShown)
        {
            Settings_Handler.achieShown = false;
        }

        if (IAP_Manager.shopShown)
        {
            IAP_Manager.shopShown = false;
        }
    }

    public void ShowRewardPopup(SpaceProgramReward reward, bool video)
    {
        Popup_Reward.instance.SetRewardData(reward, video);
        Popup_Manager.instance.ShowPopup(PopupType.REWARD, PopupPriority.MEDIUM);
    }

    public void ShowToast(string text)
    {
        if (toastManager)
        {
            toastManager.ShowToast(text);
        }
    }

    public void SetShowRocketAnim()
    {
        StartCoroutine(WaitAndShowAnimR(btn_rocket.gameObject, "btn_ads_pulse", WAIT_ROCKET_ANIM));
    }

    IEnumerator WaitAndShowAnimR(GameObject obj, string anim, float time)
    {
        yield return new WaitForSeconds(time);

        SpaceProgram_Handler.instance.ShowButtonAnim(anim);
    }

    public int GetDayNo()
    {
        int diff = (int)TimeManager.GetTimeDiff(DataManager.Instance.GetGameData().f_first_timeStamp);

        return diff / 86400;
    }

    public bool IsNewDay()
    {
        int dayNo = GetDayNo();

        if (DataManager.Instance.GetGameData().n_currentDay < dayNo)
        {
            DataManager.Instance.GetGameData().n_currentDay = dayNo;
            return true;
        }

        return false;
    }

    public void SetPlayFabId(string id)
    {
        StringBuilder sb = new StringBuilder();

        sb.Append("PlayFab ID: ");
        sb.Append(id);
        sb.Append(" / V: ");
        sb.Append(s_gameVersion);
        sb.Append("_");
        sb.Append(s_gameCode);

        if (txt_playFabID)
        {
            txt_playFabID.text = sb.ToString();
        }
    }

    public void ResetVideoAd()
    {
    }

    public void HideVideoAd()
    {
    }

    public void HideSpecialOffer()
    {
        if (btn_specialOffer)
        {
            btn_specialOffer.gameObject.SetActive(false);
        }
    }

    public void SetNewsPopup(string data)
    {
        int launchCount = DataManager.Instance.GetGameData().n_launchCount;

        if (launchCount == 0 || launchCount == 1)
        {
            return;
        }

        StartCoroutine(WaitAndShowNews(WAIT_NEWS, data));
    }

    IEnumerator WaitAndShowNews(float time, string data)
    {
        yield return new WaitForSeconds(time);

        ShowNewsPopup(data);
    }

    void ShowNewsPopup(string data)
    {
        Popup_News.instance.SetData(data);
        Popup_Manager.instance.ShowPopup(PopupType.NEWS, PopupPriority.LOW);
    }

    public void SetDownPopup(int data)
    {
        int launchCount = DataManager.Instance.GetGameData().n_launchCount;

        if (launchCount == 0 || launchCount == 1)
        {
            return;
        }

        StartCoroutine(WaitAndShowDown(WAIT_NEWS, data));
    }

    IEnumerator WaitAndShowDown(float time, int data)
    {
        yield return new WaitForSeconds(time);

        ShowDownPopup(data);
    }

    void ShowDownPopup(int data)
    {
        Popup_Download.instance.SetData(data);
        Popup_Manager.instance.ShowPopup(PopupType.DOWNLOAD, PopupPriority.MEDIUM);
    }

    void CheckMoneyTutorial()
    {
        if (DataManager.Instance.GetGameData().b_tutorialFinished)
        {
            return;
        }

        if (f_totalMoney >= FileManager.Instance.GetSP_Costs(0))
        {
            Tutorial_Manager.instance.TriggerNextStep(TutorialStep.LAUNCH_STEP_6);
        }
        else if (f_totalMoney >= FileManager.Instance.GetManagerPrice(0,0))
        {
            Tutorial_Manager.instance.TriggerNextStep(TutorialStep.MANAGER_STEP_5);
        }
        else if (f_totalMoney >= DataConsts.arr_baseBuildingCost[(int)BuildingType.MODULE_VAH])
        {
            Tutorial_Manager.instance.TriggerNextStep(TutorialStep.B_BUY_STEP_4);
        }
        else if (f_totalMoney >= DataConsts.arr_baseBuildingCost[(int)BuildingType.MODULE_CAPSTONE])
        {
            Tutorial_Manager.instance.TriggerNextStep(TutorialStep.B_UPGRADE_STEP_3);
        }
    }

    public void RefreshSpaceRacePointsDisp(int val = 0)
    {
        txt_spaceRacePoints.text = AdV_Manager.Instance.GetSpaceRacePoints().ToString();

        if (val > 0)
        {
            ShowToast(string.Format(TextsConsts.txt_srp_xp, val));
        }
    }
}
