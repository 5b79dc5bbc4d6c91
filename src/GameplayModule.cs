/*
 * Drives one building in an idle money game: it loads the building's saved data, works out its
 * production time, output and upgrade cost through AdV_Manager, and keeps its buttons, texts and
 * progress bars in step. Start must run first, since it loads the data record and the button label
 * that later calls use. After that, UpdateM runs the production loop: a cycle starts by tap or,
 * with a manager, by itself, then pays out once the elapsed time reaches the production time.
 * Upgrades, refreshes and resets go through UpdateData, which recalculates the figures and redraws
 * the panel, and through Save, which writes the runtime fields back to DataManager and persists
 * them.
 */
using System.Text;
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;
using TMPro;

public class GameplayModule : MonoBehaviour
{
    private readonly string TAG = "[GameplayModule] ";

    /// <summary>
    /// Shared by every module instance to build the upgrade button label. Each use clears it by
    /// setting Length to 0 before appending.
    /// </summary>
    static StringBuilder p_sb = new StringBuilder();
    /// <summary>
    /// Production times below this many seconds are too short for a filling bar, so the module
    /// shows the looping animated bar instead.
    /// </summary>
    private static readonly float TH_PROGRESSBAR = 0.2f;

    private enum BuildingState
    {
        STATE_LOCKED,
        STATE_IDLE,
        STATE_PRODUCING,
        STATE_AUTO
    };

    /// <summary>
    /// LOCKED: not bought yet. IDLE: unlocked and started by hand. AUTO: a manager restarts
    /// production.
    /// </summary>
    BuildingState e_state;

    public BuildingType e_moduleType;

    public ProgressBar p_progressProd;
    public ProgressBar p_progressLevel;
    public GameObject p_progressAuto;

    public Button btn_Upgrade;
    public Button btn_Produce;

    public TextMeshProUGUI txt_productionTime;
    public TextMeshProUGUI txt_ProductionQty;
    public TextMeshProUGUI txt_UpgradeCost;
    public TextMeshProUGUI txt_level;
    public TextMeshProUGUI txt_buildingName;
    public TextMeshProUGUI txt_upgradeBtn;
    public TextMeshProUGUI txt_bonus;

    [Header("FX System")]
    public ParticleSystem particleMoney;

    public ParticleSystem particleTap;

    //PrivateVariables
    public bool b_AutoProduce;
    double f_productionTime;
    double f_upgradeCost;
    double f_productionQty;
    int n_moduleLvl;
    /// <summary>
    /// Levels gained by the next upgrade. It is 1 in single mode, a fixed step in multi modes and
    /// the affordable count in max mode, which can be 0.
    /// </summary>
    int n_lvlToAdd;
    bool b_isUnlocked;
    bool b_isProducing;
    /// <summary>
    /// Timestamp from TimeManager.GetNowTime when the running cycle began. It is 0 when no cycle
    /// runs.
    /// </summary>
    double f_startTime;
    double f_productionPerSec;

    BuildingData p_buildingData;
    public bool isModuleInit = false;

    /// <summary>
    /// -1 means no manager. 0 or more turns on auto production, and 1 or more also shows income per
    /// second.
    /// </summary>
    int n_managerLvl;
    bool b_showPerSecond;

    TextMeshProUGUI txt_btnProduce;

    Animator animProgressbar;

    /// <summary>
    /// True when the production time is under TH_PROGRESSBAR and the animated bar replaces the
    /// filling bar.
    /// </summary>
    bool b_fastProd = false;
    /// <summary>
    /// Set once an auto building has started the looping bar animation. Later cycles then neither
    /// restart nor hide it. Only ResetAllData clears it.
    /// </summary>
    bool b_isPlayingProgressbar;

    /// <summary>
    /// Money total at the last max-mode recalculation, so that UpdateM recalculates only when the
    /// money changes.
    /// </summary>
    double f_lastTotalMoney;

    public GameplayModule(BuildingType moduleType)
    {
    }

    void Start()
    {
        // Holds the same record that Save writes back. Until this line runs, Save does nothing.
        p_buildingData = DataManager.Instance.GetBuildingData(e_moduleType);

        f_lastTotalMoney = 0;

        n_moduleLvl = p_buildingData.n_level;
        n_lvlToAdd = 1;

        b_isUnlocked = p_buildingData.b_isUnlocked;

        // Must come before any SetState call, because the IDLE and AUTO branches toggle this
        // label.
        txt_btnProduce = btn_Produce.GetComponentInChildren<TextMeshProUGUI>();

        // The capstone building is always unlocked and starts idle with its building animation at
        // level 1.
        if (e_moduleType == BuildingType.MODULE_CAPSTONE)
        {
            b_isUnlocked = true;
            SetState(BuildingState.STATE_IDLE);

            Buildings_Handler.instance.SetInitialBuldingLevel((int)BuildingType.MODULE_CAPSTONE, 1);
        }

        // Sets the building's starting look from the saved level.
        Buildings_Handler.instance.SetInitialBuldingLevel((int)e_moduleType, AdV_Manager.Instance.GetBuildingLevelForAnim(n_moduleLvl));

        n_managerLvl = p_buildingData.n_manager;
        // Any manager (level 0 or higher) makes the building produce on its own, so the produce
        // button is hidden and disabled.
        if (n_managerLvl >= 0)
        {
            b_AutoProduce = true;
            SetState(BuildingState.STATE_AUTO);
            txt_btnProduce.gameObject.SetActive(false);
            btn_Produce.interactable = false;
        }

        if (n_managerLvl >= 1)
        {
            b_showPerSecond = true;
        }

        f_startTime = p_buildingData.f_startTimestamp;

        b_isProducing = p_buildingData.b_isProducing;

        // Locked wins over every other state. An unlocked building with no manager is idle, also
        // while a cycle it started by hand still runs.
        if (!b_isUnlocked)
        {
            SetState(BuildingState.STATE_LOCKED);
        }
        else if (!b_AutoProduce)
        {
            SetState(BuildingState.STATE_IDLE);
        }

        // A capstone with no saved level is raised to level 1. UpdateData also saves that level.
        if (e_moduleType == BuildingType.MODULE_CAPSTONE)
        {
            b_isUnlocked = true;

            if (n_moduleLvl == 0)
            {
                n_moduleLvl = 1;
                UpdateData(n_moduleLvl);
            }

        }

        f_productionTime = AdV_Manager.Instance.GetProductionTime(e_moduleType, true);
        f_productionQty = AdV_Manager.Instance.GetProductionQty(e_moduleType);

        int modifier = DataManager.Instance.GetGameData().n_buildingUpgradeModifier;
        // A locked building shows the price of buying it, a single level, whatever multi-buy mode
        // is selected.
        if (e_state == BuildingState.STATE_LOCKED) {
            modifier = 0;
        }
        
        CalculateUpgradeData(modifier);

        // Resumes the filling bar for a cycle still running from the saved data. Fast cycles use
        // the animated bar instead.
        if (b_isProducing)
        {
            if (f_productionTime >= TH_PROGRESSBAR)
            {
                p_progressProd.StartProgressBar();
            }
        }

        // Fills the level bar with the fraction AdV_Manager reports for this building.
        p_progressLevel.SetFixedValue(AdV_Manager.Instance.GetBuildingLevelProgress(e_moduleType));

        f_productionPerSec = 0;

        btn_Upgrade.GetComponent<Button>().onClick.AddListener(OnClickUpgradeBtn);

        btn_Produce.GetComponent<Button>().onClick.AddListener(OnClickProduceBtn);

        // Per-second income starts at 0 and is recomputed once a cycle starts.
        txt_ProductionQty.text = Utils.FormatMoney(f_productionQty);

        if (!b_showPerSecond)
        {
            txt_productionTime.text = Utils.FormatTimeMin(f_productionTime);

        }
        else
        {
            txt_productionTime.text = Utils.FormatMoneySec(0);
        }

        if (f_upgradeCost < 100000)
        {
            txt_UpgradeCost.text = Utils.FormatMoney(f_upgradeCost);
        }
        else
        {
            txt_UpgradeCost.text = Utils.FormatMoney(f_upgradeCost);
        }

        txt_level.text = LocalizationManager.instance.GetText(TextKeys.txt_building_level) + n_moduleLvl;
        txt_buildingName.text = DataConsts.arr_buildingUpgradeNames[(int)e_moduleType];

        if (e_state != BuildingState.STATE_LOCKED) {
            p_sb.Length = 0;
            // The localized upgrade template receives n_lvlToAdd as its format argument. Locked
            // buildings keep the "buy" text that SetState wrote.
            p_sb.AppendFormat(LocalizationManager.instance.GetText(TextKeys.txt_building_btn_upgrade), n_lvlToAdd);
            txt_upgradeBtn.text = p_sb.ToString();
        }

        animProgressbar = p_progressAuto.GetComponent<Animator>();

        // Slow buildings use only the filling bar. Fast ones hide it; manual fast ones also hide
        // the animated bar until a tap starts a cycle.
        if (f_productionTime >= TH_PROGRESSBAR)
        {
            p_progressAuto.gameObject.SetActive(false);
        }
        else
        {
            p_progressProd.gameObject.SetActive(false);
            b_fastProd = true;
            if (!b_AutoProduce)
            {
                p_progressAuto.gameObject.SetActive(false);
            }
        }

        txt_bonus.text = GetTotalBuildingBonus() + "x";
        isModuleInit = true;
    }

    public void UpdateM() {
        // The upgrade button is enabled only when the cost is affordable and at least one level
        // would be gained. Max mode can yield 0 levels.
        if (f_upgradeCost > DataManager.Instance.GetGameData().f_totalMoney)
        {
            btn_Upgrade.interactable = false;
        }
        else
        {
            if (n_lvlToAdd > 0)
            {
                btn_Upgrade.interactable = true;
            }
            else
            {
                btn_Upgrade.interactable = false;
            }

        }

        // In max mode (modifier 3), the affordable level count depends on current money. It is
        // recomputed only while the buildings tab has focus and the total has changed since the
        // last pass.
        if (b_isUnlocked && DataManager.Instance.GetGameData ().n_buildingUpgradeModifier == 3 
            && Tab_Handler.instance.GetFocus() == TabEnum.TAB_BUILDINGS
            && f_lastTotalMoney != DataManager.Instance.GetGameData().f_totalMoney) 
        {
            f_lastTotalMoney = DataManager.Instance.GetGameData().f_totalMoney;
            CalculateUpgradeData(DataManager.Instance.GetGameData().n_buildingUpgradeModifier);
            RefreshMaxCost();
        }

        // With a manager, an ended cycle is followed at once by a new one, so production chains
        // without taps.
        if (b_AutoProduce && !b_isProducing  && b_isUnlocked)
        {
            Produce();
        }

        // Checking if on production mode
        if (b_isProducing)
        {
            // The cycle ends when the elapsed time reaches the production time. For example, a 10
            // s cycle ends on the first check at 10 s or later, and pays f_productionQty once.
            if (f_productionTime <= TimeManager.GetTimeDiff(f_startTime))
            {
                // End Produce
                b_isProducing = false;
                f_startTime = 0;

                if (!b_fastProd)
                {
                    p_progressProd.StopProgressBar();
                    if (e_state != BuildingState.STATE_AUTO)
                    {
                        txt_productionTime.text = Utils.FormatTimeMin(f_productionTime);
                    }
                }
                else
                {
                    // An auto building's looping animation keeps running between cycles. A manual
                    // fast cycle hides the bar until the next tap.
                    if (!b_isPlayingProgressbar)
                    {
                        p_progressAuto.gameObject.SetActive(false);
                    }
                }

                GameManager.instance.AddMoneyToTotal(f_productionQty);
            }
            else
            {
                // Update UI
                if (!b_fastProd)
                {
                    if (!b_showPerSecond)
                    {
                        txt_productionTime.text = Utils.FormatTimeMin(f_productionTime - TimeManager.GetTimeDiff(f_startTime));
                    }

                    // Fraction of the cycle done. For example, 3 s into a 10 s cycle gives 0.3.
                    // Values outside (0, 1], such as 0 right at the start, leave the bar as it is.
                    float progress = (float)(TimeManager.GetTimeDiff(f_startTime) / f_productionTime);
                    if (0 < progress && progress <= 1)
                    {
                        p_progressProd.SetFixedValue(progress);
                    }
                }
            }
        }
    }

    void OnApplicationFocus(bool hasFocus)
    {
    }

    void OnApplicationPause(bool pause)
    {
        // Saves when the app is sent to the background, so the level and a running cycle's
        // timestamp survive.
        if (pause)
        {
            Save();
        }
    }

    void OnApplicationQuit()
    {
        Save();
    }

    /// <summary>
    /// Formats seconds as minutes:seconds, padding only the seconds. For example, 125 gives "2:05"
    /// and 0.5 gives "00:00".
    /// </summary>
    public string FormatTime(double seconds)
    {
        if (seconds < 1)
        {
            return "00:00";
        }
        string retVal = null;

        int minutes = (int)(seconds / 60);
        int secondsFinal = (int)(seconds % 60);

        if (secondsFinal < 10)
        {
            retVal = minutes + ":" + "0" + secondsFinal;
        }
        else
        {
            retVal = minutes + ":" + secondsFinal;
        }

        return retVal;
    }

    void OnClickUpgradeBtn()
    {
        DataManager.Instance.GetGameData().n_noBtnClicks++;
        Tutorial_Manager.instance.CompleteAciton(TutorialAction.TUTORIAL_ACTION_UPGRADE);
        Upgrade();
    }

    void Upgrade()
    {
        // SubstractMoney reports whether the cost was paid. Nothing changes when it was not.
        if (GameManager.instance.SubstractMoney(f_upgradeCost))
        {
            SoundManager.instance.PlaySFX(SFX.UPGRADE_MONEY);
            if (particleMoney) //Money Particle
            {
                particleMoney.Play();
            }

            // Buying a locked building takes its level from 0 to 1 and makes it idle, whatever the
            // multi-buy count.
            if (e_state == BuildingState.STATE_LOCKED)
            {
                n_moduleLvl++;
                SetState(BuildingState.STATE_IDLE);
                Buildings_Handler.instance.SetBuildingLevel((int)e_moduleType, 1);
                Tutorial_Manager.instance.CompleteAciton(TutorialAction.TUTORIAL_ACTION_UNLOCK);

                // Unlocking these two buildings also unlocks the matching ad boost.
                if (e_moduleType == BuildingType.MODULE_ARMY)
                {
                    DataManager.Instance.GetGameData().b_boost_x4_locked = false;
                    Boost_Handler.instance.CheckBoostLock();
                }
                else if (e_moduleType == BuildingType.MODULE_TOURISM)
                {
                    DataManager.Instance.GetGameData().b_boost_x3_locked = false;
                    Boost_Handler.instance.CheckBoostLock();
                }

                // The unlock is reported only when no prestige has happened yet.
                if (DataManager.Instance.GetGameData().n_noPrestige == 0)
                {
                    AnalyticsManager.instance.ReportBuildingUnlock((int)e_moduleType);
                }
            }
            else
            {
                n_moduleLvl += n_lvlToAdd;
                Buildings_Handler.instance.SetBuildingLevel((int)e_moduleType, AdV_Manager.Instance.GetBuildingLevelForAnim(n_moduleLvl));
            }

            CheckAchievements();

            // Saves the new level and recalculates output, time and the next upgrade cost. The
            // state is no longer locked, so the selected multi-buy mode applies.
            UpdateData(n_moduleLvl);

            if (e_moduleType == BuildingType.MODULE_VAH) {
                Goals_Handler.instance.CheckGoal(GoalType.Building, n_moduleLvl);
            }
        }
        else
        {
            GameManager.instance.ShowToast(LocalizationManager.instance.GetText(TextKeys.txt_gen_no_money));
        }
    }

    /// <summary>
    /// Sends only the highest tier reached. For example, level 650 sends the 500 achievement and
    /// none of the lower ones.
    /// </summary>
    public void CheckAchievements() {
        if (n_moduleLvl >= 1000)
        {
            AnalyticsManager.instance.SendAchievement("ACHIEVEMENT_ID_BUILDING_1000");
        }
        else if (n_moduleLvl >= 500)
        {
            AnalyticsManager.instance.SendAchievement("ACHIEVEMENT_ID_BUILDING_500");
        }
        else if (n_moduleLvl >= 200)
        {
            AnalyticsManager.instance.SendAchievement("ACHIEVEMENT_ID_BUILDING_200");
        }
        else if (n_moduleLvl >= 100)
        {
            AnalyticsManager.instance.SendAchievement("ACHIEVEMENT_ID_BUILDING_100");
        }
    }

    /// <summary>
    /// Modifier 0 buys one level and 3 buys the most levels affordable. Any other value indexes
    /// DataConsts.arr_buildingUpgradeMulti for the level count and passes that count with the
    /// modifier to the cost lookup.
    /// </summary>
    public void CalculateUpgradeData(int modifier) {
        BuildingUpgradeMaxData upgradeMaxData = new BuildingUpgradeMaxData();

        if (modifier == 0) {
            f_upgradeCost = AdV_Manager.Instance.GetBuildingUpgradeCost(e_moduleType);
            n_lvlToAdd = 1;
        }
        else if (modifier == 3){
            upgradeMaxData = AdV_Manager.Instance.GetBuildingMaxUpgradeCost(e_moduleType);
            f_upgradeCost = upgradeMaxData.cost;
            n_lvlToAdd = (int)upgradeMaxData.levels;
        }
        else {
            f_upgradeCost = AdV_Manager.Instance.GetBuildingMultipleUpgradeCost(e_moduleType, DataConsts.arr_buildingUpgradeMulti[modifier], modifier);
            n_lvlToAdd = DataConsts.arr_buildingUpgradeMulti[modifier];
        }
    }

    /// <summary>
    /// Re-reads the manager level from stored data to pick up a manager bought elsewhere. It then
    /// redraws without saving and re-chooses the bar type, since the production time may have
    /// changed.
    /// </summary>
    public void Refesh() {


        n_managerLvl = DataManager.Instance.GetBuildingData(e_moduleType).n_manager;
        if (n_managerLvl >= 0)
        {
            b_AutoProduce = true;
            SetState(BuildingState.STATE_AUTO);
        }

        if (n_managerLvl >= 1)
        {
            b_showPerSecond = true;
        }

        UpdateData(n_moduleLvl, false);

        CheckBoostStop();
    }

    /// <summary>
    /// Redraws only the upgrade label and cost from the values CalculateUpgradeData just set.
    /// </summary>
    void RefreshMaxCost() {
        if (e_state != BuildingState.STATE_LOCKED) {
            p_sb.Length = 0;
            p_sb.AppendFormat(LocalizationManager.instance.GetText(TextKeys.txt_building_btn_upgrade), n_lvlToAdd);
            txt_upgradeBtn.text = p_sb.ToString();
        }

        if (f_upgradeCost < 100000)
        {
            txt_UpgradeCost.text = Utils.FormatMoney(f_upgradeCost);
        }
        else
        {
            txt_UpgradeCost.text =  Utils.FormatMoney(f_upgradeCost);
        }
    }

    /// <summary>
    /// Saves first when asked, then recalculates every derived figure from AdV_Manager and redraws
    /// the panel. The level argument is not read; the texts use n_moduleLvl.
    /// </summary>
    void UpdateData(int level, bool saveData = true)
    {
        if (saveData)
        {
            Save();
        }

        if (p_progressLevel != null)
        {
            p_progressLevel.SetFixedValue(AdV_Manager.Instance.GetBuildingLevelProgress(e_moduleType));
        }

        f_productionQty = AdV_Manager.Instance.GetProductionQty(e_moduleType);
        f_productionTime = AdV_Manager.Instance.GetProductionTime(e_moduleType, true);

        int modifier = DataManager.Instance.GetGameData().n_buildingUpgradeModifier;
        if (e_state == BuildingState.STATE_LOCKED) {
            modifier = 0;
        }

        CalculateUpgradeData(modifier);

        if (b_isProducing)
        {
            if (b_showPerSecond)
            {
                // Income per second is output over time. For example, 100 every 4 s gives 25.
                // Outside a cycle the last value is kept.
                f_productionPerSec = f_productionQty / f_productionTime;
            }
        }

        if (txt_ProductionQty != null)
        {
            txt_ProductionQty.text = Utils.FormatMoney(f_productionQty);
        }

        if (!b_showPerSecond)
        {
            txt_productionTime.text = Utils.FormatTimeMin(f_productionTime);
        }
        else
        {
            txt_productionTime.text = Utils.FormatMoneySec(f_productionPerSec);
        }

        if (txt_bonus != null)
        {
            txt_bonus.text = GetTotalBuildingBonus() + "x";
        }

        if (e_state != BuildingState.STATE_LOCKED) {
            p_sb.Length = 0;
            p_sb.AppendFormat(LocalizationManager.instance.GetText(TextKeys.txt_building_btn_upgrade), n_lvlToAdd);
            txt_upgradeBtn.text = p_sb.ToString();
        }

        if (f_upgradeCost < 100000)
        {
            txt_UpgradeCost.text =  Utils.FormatMoney(f_upgradeCost);
        }
        else
        {
            txt_UpgradeCost.text =  Utils.FormatMoney(f_upgradeCost);
        }

        txt_level.text = LocalizationManager.instance.GetText(TextKeys.txt_building_level) + n_moduleLvl;
    }

    /// <summary>
    /// Asking for AUTO while already AUTO returns early. Every other call re-applies the button
    /// settings.
    /// </summary>
    void SetState(BuildingState state)
    {
        if (e_state == state && state == BuildingState.STATE_AUTO) {
            return;
        }

        e_state = state;

        // The capstone can never be locked. A request to lock it makes it idle at level 1 instead
        // and saves that level.
        if (state == BuildingState.STATE_LOCKED && e_moduleType == BuildingType.MODULE_CAPSTONE) {
            e_state = BuildingState.STATE_IDLE;
            n_moduleLvl = 1;
            UpdateData(n_moduleLvl);
        }

        switch (e_state)
        {
            case BuildingState.STATE_LOCKED:
                b_isUnlocked = false;
                btn_Produce.interactable = false;
                txt_btnProduce.gameObject.SetActive(false);

                txt_upgradeBtn.text = LocalizationManager.instance.GetText(TextKeys.txt_building_btn_buy);
                break;

            case BuildingState.STATE_IDLE:
                b_isUnlocked = true;
                // Lets other handlers react to the building becoming available.
                Elements_Handler.instance.RefreshOnBuildingUnlocked((int)e_moduleType);
                btn_Produce.interactable = true;
                txt_btnProduce.gameObject.SetActive(true);
                break;

            case BuildingState.STATE_PRODUCING:
                break;

            case BuildingState.STATE_AUTO:
                if (txt_btnProduce)
                {
                    txt_btnProduce.gameObject.SetActive(false);
                }
                btn_Produce.interactable = false;
                break;
        }
    }

    string GetTotalBuildingBonus()
    {
        return AdV_Manager.Instance.GetProductionBonus(e_moduleType).ToString ();
    }

    void OnClickProduceBtn()
    {
        DataManager.Instance.GetGameData().n_noBtnClicks++;
        SoundManager.instance.PlaySFX(SFX.CLICK);
        Tutorial_Manager.instance.CompleteAciton(TutorialAction.TUTORIAL_ACTION_PRODUCE);
        if (!b_isProducing)
        {
            if (particleTap) //Tap Particle
            {
                particleTap.Play();
            }

            Produce();
        }
    }

    /// <summary>
    /// Starts a cycle at the current time. UpdateM finishes it once the elapsed time reaches
    /// f_productionTime.
    /// </summary>
    void Produce()
    {
        b_isProducing = true;
        f_startTime = TimeManager.GetNowTime();

        if (!b_fastProd && f_productionTime >= TH_PROGRESSBAR)
        {
            p_progressProd.StartProgressBar();
        }
        else
        {
            // Switches once to the animated bar for fast cycles. For auto buildings it also sets
            // AUTO and marks the animation as playing, so later cycles leave it alone. Manual
            // buildings replay it on each tap.
            if (!b_isPlayingProgressbar)
            {
                b_fastProd = true;
                p_progressProd.gameObject.SetActive(false);

                p_progressAuto.gameObject.SetActive(true);

                if (b_AutoProduce)
                {
                    SetState(BuildingState.STATE_AUTO);
                    animProgressbar.Play("progress_bar_full");
                    b_isPlayingProgressbar = true;
                }
                else
                {
                    animProgressbar.Play("progress_bar_full");
                }
            }
        }

        if (b_showPerSecond)
        {
            f_productionPerSec = f_productionQty / f_productionTime;
            txt_productionTime.text = Utils.FormatMoneySec(f_productionPerSec);
        }
    }

    public bool IsUnlocked()
    {
        return b_isUnlocked;
    }

    /// <summary>
    /// Offline earnings for a managed building, paid in fractional cycles. For example, with a 10 s
    /// cycle, output 5 and boost factor 2, 100 s idle with 40 s boosted gives 60/10*5 + 40/10*5*2 =
    /// 30 + 40 = 70.
    /// </summary>
    public double GetIdleProduction(double idleProductionTime, double boostProductionTime)
    {
        if (!b_AutoProduce)
        {
            return 0;
        }
        else
        {
            // Less than one full cycle of idle time earns nothing.
            if (idleProductionTime >= f_productionTime)
            {
                double retVal = 0;


                if (boostProductionTime <= idleProductionTime)
                {
                    // Normal: Substract boost time
                    idleProductionTime = idleProductionTime - boostProductionTime;
                    retVal = idleProductionTime / f_productionTime * f_productionQty;
                    // Boosted
                    retVal += boostProductionTime / f_productionTime * f_productionQty * AdV_Manager.Instance.GetAdBoost();

                }
                else  // Full boost
                {
                    retVal = idleProductionTime / f_productionTime * f_productionQty * AdV_Manager.Instance.GetAdBoost();
                }

                // Ends any saved cycle, so the next UpdateM starts a new one from the current
                // time.
                b_isProducing = false;
                Save();

                // A negative result is replaced by 0.
                if (retVal >= 0)
                {
                    return retVal;
                }
            }

            return 0;
        }
    }

    public void CheckBoostStop()
    {
        // A production time of 0 is treated like a slow building and gets the filling bar.
        if (f_productionTime >= TH_PROGRESSBAR || f_productionTime == 0)
        {
            p_progressAuto.gameObject.SetActive(false);
            p_progressProd.gameObject.SetActive(true);
            b_fastProd = false;
        }
        else
        {
            p_progressAuto.gameObject.SetActive(true);
            p_progressProd.gameObject.SetActive(false);
            b_fastProd = true;
        }
    }

    /// <summary>
    /// Copies the runtime fields into the shared data record, hands it to DataManager and persists
    /// everything.
    /// </summary>
    public void Save()
    {
        if (p_buildingData != null)
        {
            p_buildingData.n_level = n_moduleLvl;
            p_buildingData.f_startTimestamp = f_startTime;
            p_buildingData.b_autoProduce = b_AutoProduce;
            p_buildingData.b_isProducing = b_isProducing;
            p_buildingData.b_isUnlocked = b_isUnlocked;
            p_buildingData.n_manager = n_managerLvl;

            DataManager.Instance.SetBuildingData(e_moduleType, p_buildingData);
            DataManager.Instance.Save();
        }
    }

    public void ResetAllData()
    {
        n_moduleLvl = 0;
        // SetState below sets this to false again for every building except the capstone.
        b_isUnlocked = DataManager.Instance.GetBuildingData(e_moduleType).b_isUnlocked;
        b_AutoProduce = false;
        f_startTime = 0;
        b_isProducing = false;
        b_showPerSecond = false;
        n_managerLvl = -1;

        p_progressProd.StopProgressBar();
        p_progressProd.gameObject.SetActive(true);
        p_progressAuto.gameObject.SetActive(false);
        b_fastProd = false;
        b_isPlayingProgressbar = false;

        // For the capstone, this call turns into IDLE at level 1 and saves. Other buildings become
        // locked with the "buy" label.
        SetState(BuildingState.STATE_LOCKED);

        if (e_moduleType == BuildingType.MODULE_CAPSTONE)
        {
            b_isUnlocked = true;
            n_moduleLvl = 1;
        }

        // Recalculates without saving. A locked building's cost is the single-level purchase
        // price.
        UpdateData(n_moduleLvl, false);
    }

}
