/*
 * Keeps the game's two persisted records, game progress and config, in one process-wide instance
 * and moves them to and from storage through SecureDataManager under two file names. Init must run
 * first: it creates the storage managers and fresh default records, which Read and Save then use.
 * Read loads both records, rebuilds any section that came back null or empty, then runs three
 * version migrations for save, config and boost data, each stepping one version at a time and
 * saving when it changed anything. GameSaveData holds the building, boost, element and goal lists
 * by index plus one GameData, and its reset methods split what a prestige keeps from what a full
 * reset clears.
 */
using System;
using System.Collections.Generic;
using SecPlayerPrefs;
using UnityEngine;

public sealed class DataManager
{
    /// <summary>
    /// The instance is created in a static initializer, so it exists before Init, but its storage
    /// managers stay null until Init runs.
    /// </summary>
    public static DataManager Instance => _instance;

    /// <summary>
    /// These records are static, so they would be shared even if a second DataManager existed;
    /// every accessor below reads and writes them.
    /// </summary>
    static GameSaveData p_gameSaveData;
    static ConfigSaveData p_configSaveData;

    SecureDataManager<GameSaveData> p_gameDataManager;
    SecureDataManager<ConfigSaveData> p_configDataManager; 

    readonly string GAME_FILENAME = "game_data";
    readonly string CONFIG_FILENAME = "config_data";

    static readonly DataManager _instance = new DataManager();

    public void Init()
    {
        // Each manager is bound to its own file name, keeping game and config data in separate
        // stores.
        p_gameDataManager = new SecureDataManager<GameSaveData>(GAME_FILENAME);
        p_configDataManager = new SecureDataManager<ConfigSaveData>(CONFIG_FILENAME);

        // Init save data objects
        p_gameSaveData = new GameSaveData();
        // Fresh records are fully populated here, so Save works even before any Read.
        p_gameSaveData.Init();

        p_configSaveData = new ConfigSaveData();
        p_configSaveData.Init();
    }

    public void Save()
    {
       
        p_gameDataManager.Save(p_gameSaveData);
        p_configDataManager.Save(p_configSaveData);
    }

    public void Read()
    {
        // read game data
        p_gameSaveData = p_gameDataManager.Get();

        // Collects whether any section was rebuilt, so all repairs are written together by one
        // Save at the end.
        bool needsSave = false;

        // check for new entries in save file
        if (p_gameSaveData.p_buildingDataList == null || p_gameSaveData.p_buildingDataList.Count == 0 )
        {
            // The list is rebuilt first because SetInitBuildingData indexes into it and needs
            // NO_MODULES entries to exist.
            p_gameSaveData.InitBuildingData();
            p_gameSaveData.SetInitBuildingData(false);
            needsSave = true;
        }

        if (p_gameSaveData.p_gameData == null)
        {
            // A rebuilt GameData gets SAVE_VERSION 1 and BOOST_SAVE_VERSION 0, so the migrations
            // below then run every save step from 2 and every boost step from 1.
            p_gameSaveData.InitGameData();
            p_gameSaveData.SetInitGameData(false);
            needsSave = true;
        }

        if (p_gameSaveData.p_boostDataList == null || p_gameSaveData.p_boostDataList.Count == 0)
        {
            p_gameSaveData.InitBoostData();
            p_gameSaveData.SetInitBoostData();
            needsSave = true;
        }

        if (p_gameSaveData.p_elementDataList == null || p_gameSaveData.p_elementDataList.Count == 0)
        {
            p_gameSaveData.InitElementData();
            p_gameSaveData.SetInitElementData(false);
            needsSave = true;
        }

        if (p_gameSaveData.p_goalDataList == null || p_gameSaveData.p_goalDataList.Count == 0)
        {
            p_gameSaveData.InitGoalData();
            p_gameSaveData.SetInitGoalData(false);
            needsSave = true;
        }

        // read config data
        p_configSaveData = p_configDataManager.Get();

        // check for new entries in config file
        if (p_configSaveData == null || p_configSaveData.CONFIG_VERSION == 0)
        {
            if (p_configSaveData == null)
            {
                p_configSaveData = new ConfigSaveData();
            }
            p_configSaveData.Init();
            needsSave = true;
        }

        // check save version and update as needed 
        CheckSaveVersion();
        // check config version and update as needed 
        CheckConfigVersion();
        // check boost version and update as needed 
        CheckBoostVersion();

        // save if new entries found
        if (needsSave)
        {
            Save();
        }
    }

    void CheckSaveVersion()
    {
        // Steps run in ascending order from the stored version plus one up to the current version,
        // so a save at version 7 applies step 8, then 9, and so on; only then is the stored
        // version raised.
        if (DataConsts.CURRENT_SAVE_VERSION > p_gameSaveData.GetGameData().SAVE_VERSION)
        {
            for(int i = p_gameSaveData.GetGameData().SAVE_VERSION + 1; i <= DataConsts.CURRENT_SAVE_VERSION; i++)
            {
                UpgradeSaveToVersion(i);
            }
            p_gameSaveData.GetGameData().SAVE_VERSION = DataConsts.CURRENT_SAVE_VERSION;
            Save();
        }
    }

    /// <summary>
    /// Each case gives fields added at that version the same starting values SetInitGameData writes
    /// for a new game, so an upgraded save matches a fresh one in those fields.
    /// </summary>
    void UpgradeSaveToVersion(int version)
    {
        switch (version)
        {
            // Version 1 is the starting value written by SetInitGameData, so there is nothing to
            // upgrade.
            case 1:
                break;
            case 2:
                p_gameSaveData.GetGameData().b_userCustomLang = false;
                p_gameSaveData.GetGameData().n_userLangIndex = 0;
                p_gameSaveData.GetGameData().n_sp_countGold = 0;
                p_gameSaveData.GetGameData().n_sp_countVideo = 0;
                break;
            case 3:
                p_gameSaveData.GetGameData().n_ufo_total = 0;
                p_gameSaveData.GetGameData().n_elem_convert_total = 0;
                break;
            case 4:
                p_gameSaveData.GetGameData().n_asteroid_count = 0;
                p_gameSaveData.GetGameData().n_asteroid_lifecount = 0;
                break;
            case 5:
                p_gameSaveData.GetGameData().n_asteroid_video_count = 0;
                p_gameSaveData.GetGameData().b_boost_x4_locked = true;
                p_gameSaveData.GetGameData().b_boost_x3_locked = true;
                p_gameSaveData.GetGameData().n_stat_manager_total = 0;
                p_gameSaveData.GetGameData().b_stat_bonus_x100 = false;
                p_gameSaveData.GetGameData().b_gold_adjust = false;
                break;
            case 6:
                p_gameSaveData.GetGameData().n_sp_reward_1 = 0;
                p_gameSaveData.GetGameData().n_sp_reward_2 = 0;
                p_gameSaveData.GetGameData().b_sp_rewardSet = false;
                p_gameSaveData.GetGameData().b_progToClaim = false;
                break;
            case 7:
                p_gameSaveData.GetGameData().n_gold_idleBonusStack = 0;
                p_gameSaveData.GetGameData().f_timestamp_gold_idleBonus = 0;
                break;
            case 8:
            // Versions 8 and 9 share one body, so a save below 8 runs it at both steps, resetting
            // these fields twice.
            case 9:
                p_gameSaveData.GetGameData().n_cashupgrade_startIndex = 0;
                p_gameSaveData.GetGameData().n_cashupgrade_purchasedNo = 0;
                
                p_gameSaveData.GetGameData().f_boost_duration_x4 = DataConsts.f_b1_duration;
                p_gameSaveData.GetGameData().f_boost_cooldown_x4 = DataConsts.f_b1_cool;
                p_gameSaveData.GetGameData().f_boost_duration_x3 = DataConsts.f_b2_duration;
                p_gameSaveData.GetGameData().f_boost_cooldown_x3 = DataConsts.f_b2_cool;
                
                p_gameSaveData.GetGameData().n_asteroid_gold_cycle = 0;

                // Eight indices, each followed by a semicolon, as SetInitGameData writes for a new
                // game.
                p_gameSaveData.GetGameData().s_cashupgrade_listIndex = "0;1;2;3;4;5;6;7;";
                p_gameSaveData.GetGameData().n_gift_cycle = 0;
                break;
            case 10:
                p_gameSaveData.GetGameData().n_down_showCount = 0;
                p_gameSaveData.GetGameData().b_downComplete = false;
                break;
            case 11:
                p_gameSaveData.GetGameData().b_offerRocketPurchased = false;
                break; 
        }
    }

    void CheckConfigVersion()
    {
        if (DataConsts.CURRENT_CONFIG_VERSION > p_configSaveData.CONFIG_VERSION)
        {
            for (int i = p_configSaveData.CONFIG_VERSION + 1; i <= DataConsts.CURRENT_CONFIG_VERSION; i++)
            {
                UpgradeConfigToVersion(i);
            }
            p_configSaveData.CONFIG_VERSION = DataConsts.CURRENT_CONFIG_VERSION;
            Save();
        }
        // Runs on every call, after any config upgrade has been applied, whether or not the
        // version changed.
        AdV_Manager.Instance.InitRewardChances();
    }

    /// <summary>
    /// Adds config values introduced at each version; version 1 has nothing to add.
    /// </summary>
    void UpgradeConfigToVersion(int version)
    {
        switch (version)
        {
            case 1:
                break;
            case 2:
                p_configSaveData.n_sp_version = 1;

                p_configSaveData.n_sp_elem_total = 100;
                p_configSaveData.n_sp_elem_qty = 1;
                p_configSaveData.n_sp_gold_qty = 2;

                p_configSaveData.n_sp_elem_chance = 12;
                p_configSaveData.n_sp_elem_max = 12;
                p_configSaveData.n_sp_gold_chance = 4;
                p_configSaveData.n_sp_gold_max = 16;
                break;
            case 3:
                p_configSaveData.n_sp_asteroid_version = 0;

                p_configSaveData.b_sp_enableAsteroid = true;
                p_configSaveData.n_sp_asteroid_interval = 30;
                p_configSaveData.n_sp_asteroid_elements = 2;
                p_configSaveData.n_sp_asteroid_count = 1;
                break;
            case 4:
                p_configSaveData.n_sp_asteroid_gold_interval = 7;
                p_configSaveData.n_sp_asteroid_gold_qty = 5;
                break;
        }
    }
    void CheckBoostVersion()
    {
        // Follows the same stepwise pattern as CheckSaveVersion, using the boost version stored in
        // GameData.
        if (DataConsts.CURRENT_BOOST_SAVE_VERSION > p_gameSaveData.GetGameData().BOOST_SAVE_VERSION)
        {
            for (int i = p_gameSaveData.GetGameData().BOOST_SAVE_VERSION + 1; i <= DataConsts.CURRENT_BOOST_SAVE_VERSION; i++)
            {
                UpgradeBoostToVersion(i);
            }
            p_gameSaveData.GetGameData().BOOST_SAVE_VERSION = DataConsts.CURRENT_BOOST_SAVE_VERSION;
            Save();
        }
    }

    void UpgradeBoostToVersion(int version)
    {
        switch (version)
        {
            // Steps 1 to 4 share one body, so a save at boost version 0 rebuilds the boost list
            // four times in a row, ending with a fresh list either way.
            case 1:
            case 2:
            case 3:
            case 4:
                p_gameSaveData.InitBoostData();
                p_gameSaveData.SetInitBoostData();
                break;
            // Step 5 changes nothing; the stored version is still raised to the current one
            // afterwards.
            case 5:
                break;

        }
    }

    /// <summary>
    /// The accessors below pass straight through to GameSaveData and return the stored objects
    /// themselves, so changes made to them are written by the next Save.
    /// </summary>
    public BuildingData GetBuildingData(BuildingType type)
    {
        return p_gameSaveData.GetBuildingData(type);
    }

    public void SetBuildingData(BuildingType type, BuildingData data)
    {
        p_gameSaveData.SetBuildingData(type, data);
    }

    public GameData GetGameData()
    {
        return p_gameSaveData.GetGameData();

    }

    public BoostData GetBoostData(int index)
    {
        return p_gameSaveData.GetBoostData(index);
    }

    public void SetBoostData(int index, BoostData data)
    {
        p_gameSaveData.SetBoostData(index, data);
    }

    public ElementData GetElementData(int index)
    {
        return p_gameSaveData.GetElementData(index);
    }

    public void SetElementData(int index, ElementData data)
    {
        p_gameSaveData.SetElementData(index, data);
    }

    public GoalData GetGoalData(int index)
    {
        return p_gameSaveData.GetGoalData(index);
    }

    public void SetGoalData(int index, GoalData data)
    {
        p_gameSaveData.SetGoalData(index, data);
    }

    /// <summary>
    /// Returns the live config object, so edits to it are kept and persisted by the next Save.
    /// </summary>
    public ConfigSaveData GetConfigData()
    {
        return p_configSaveData;
    }

    /// <summary>
    /// Full reset: every game section goes back to its starting values, config is reinitialized,
    /// and the result is saved at once.
    /// </summary>
    public void ResetAllData()
    {
        p_gameSaveData.ResetAll(false);
        p_configSaveData.Init();
        Save();
    }

    /// <summary>
    /// Resets with prestige set, which keeps element and goal progress, building element bonuses
    /// and lifetime GameData fields, and clears per-run state; then saves.
    /// </summary>
    public void Prestige()
    {
        p_gameSaveData.ResetAll(true);
        Save();
    }

    public void SetSave45()
    {
    }
}

/// <summary>
/// Marked serializable as the root object stored for game progress; its public lists and GameData
/// are the fields that make up the record.
/// </summary>
[Serializable]
public class GameSaveData
{
    /// <summary>
    /// Indexed by (int)BuildingType, so the enum order must match the list order.
    /// </summary>
    public List<BuildingData> p_buildingDataList;
    public GameData p_gameData;
    public List<BoostData> p_boostDataList;
    public List<ElementData> p_elementDataList;
    public List<GoalData> p_goalDataList;

    public GameSaveData()
    {

    }

    public void Init()
    {
        // Insert at index i on a list that holds i items appends, so the result is NO_MODULES
        // entries in index order.
        p_buildingDataList = new List<BuildingData>(DataConsts.NO_MODULES);
        for (int i = 0; i < DataConsts.NO_MODULES; i++)
        {
            BuildingData tmpData = new BuildingData();
            p_buildingDataList.Insert(i, tmpData);
        }

        p_gameData = new GameData();

        p_boostDataList = new List<BoostData>(DataConsts.NO_BOOST);
        for (int i = 0; i < DataConsts.NO_BOOST; i++)
        {
            // Entry i is given type (BoostType)i, so each boost's position equals its type value.
            BoostData tmpData = new BoostData((BoostType)i, 0, 0, false, false);
            p_boostDataList.Add(tmpData);
        }

        p_elementDataList = new List<ElementData>(DataConsts.NO_ELEM);
        for (int i = 0; i < DataConsts.NO_ELEM; i++)
        {
            ElementData tmpData = new ElementData();
            p_elementDataList.Insert(i, tmpData);
        }

        p_goalDataList = new List<GoalData>(DataConsts.NO_GOALS_CAT);
        for (int i = 0; i < DataConsts.NO_GOALS_CAT; i++)
        {
            GoalData tmpData = new GoalData();
            p_goalDataList.Insert(i, tmpData);
        }

        // The new objects are built with their own defaults and then given the starting values by
        // a full, non-prestige reset.
        ResetAll(false);

    }

    public BuildingData GetBuildingData(BuildingType type)
    {
        // An index outside the list throws ArgumentOutOfRangeException from the List indexer; the
        // same holds for every getter and setter here.
        return p_buildingDataList[(int)type];
    }

    public void SetBuildingData(BuildingType type, BuildingData data)
    {
        // Replaces the stored object; the caller's object becomes the one that is saved.
        p_buildingDataList[(int)type] = data;
    }

    public GameData GetGameData()
    {
        return p_gameData;
    }

    public BoostData GetBoostData(int index)
    {
        return p_boostDataList[index];
    }

    public void SetBoostData(int index, BoostData data)
    {
        p_boostDataList[index] = data;
    }

    public ElementData GetElementData(int index)
    {
        return p_elementDataList[index];
    }

    public void SetElementData(int index, ElementData data)
    {
        p_elementDataList[index] = data;
    }

    public GoalData GetGoalData(int index)
    {
        return p_goalDataList[index];
    }

    public void SetGoalData(int index, GoalData data)
    {
        p_goalDataList[index] = data;
    }

    /// <summary>
    /// Calls each section reset in turn; boost data is reset the same way whether or not prestige
    /// is set.
    /// </summary>
    public void ResetAll(bool prestige = false)
    {
        SetInitBuildingData(prestige);
        SetInitGameData(prestige);
        SetInitBoostData();
        SetInitElementData(prestige);
        SetInitGoalData(prestige);  
    }

    /// <summary>
    /// Only allocates default entries; SetInitBuildingData must follow to apply starting values.
    /// </summary>
    public void InitBuildingData()
    {
        p_buildingDataList = new List<BuildingData>(DataConsts.NO_MODULES);
        for (int i = 0; i < DataConsts.NO_MODULES; i++)
        {
            BuildingData tmpData = new BuildingData();
            p_buildingDataList.Insert(i, tmpData);
        }
    }

    public void SetInitBuildingData(bool prestige = false)
    {
        for (int i = 0; i < DataConsts.NO_MODULES; i++)
        {
            p_buildingDataList[i].n_level = 0;
            p_buildingDataList[i].n_manager = -1;
            p_buildingDataList[i].b_isProducing = false;
            // Only the first building starts unlocked; every other building is locked again, on
            // prestige too.
            if (i == 0)
            {
                p_buildingDataList[i].b_isUnlocked = true;
            }
            else
            {
                p_buildingDataList[i].b_isUnlocked = false;
            }
            p_buildingDataList[i].b_autoProduce = false;
            p_buildingDataList[i].f_startTimestamp = 0f;

            // Speed, multiplier and cost bonus return to 1 on every reset, including prestige.
            p_buildingDataList[i].f_globalASpeedIn = 1f;
            p_buildingDataList[i].f_globalAMultiplier = 1f;
            p_buildingDataList[i].f_costBonus = 1;

            // Element stock, bonus indices, element conversion data and cash upgrade bonus survive
            // a prestige and are cleared only on a full reset.
            if (!prestige)
            {
                p_buildingDataList[i].n_elementQty = 0;
                p_buildingDataList[i].n_curIndexBonus = -1;
                p_buildingDataList[i].f_profitBonus = 1f;
                p_buildingDataList[i].f_elementBonus = 1f;
                p_buildingDataList[i].n_elementCommonIndex = 0;
                p_buildingDataList[i].n_elementRareIndex = 0;
                p_buildingDataList[i].n_elementEpicIndex = 0;
                p_buildingDataList[i].f_elemConvTimestamp = 0;
                p_buildingDataList[i].f_elemBonusReport = 0f;
                p_buildingDataList[i].f_cashupgradeBonus = 0f;
            }
        }
    }

    public void InitGameData()
    {
        p_gameData = new GameData();
    }

    public void SetInitGameData(bool prestige = false)
    {
        // Lifetime data, settings, tutorial state and version numbers are cleared only on a full
        // reset, so a prestige keeps gold, dark matter totals and statistics.
        if (!prestige)
        {
            p_gameData.SAVE_VERSION = 1;
            p_gameData.BOOST_SAVE_VERSION = 0;

            p_gameData.f_spentDarkMatter = 0;
            p_gameData.f_claimedDarkMatter = 0;

            // A full reset starts the player with 50 gold.
            p_gameData.n_totalGold = 50;
            p_gameData.f_lifetimeMoney = 0f;

            p_gameData.n_spentGold = 0;
            p_gameData.n_rewardGold = 0;

            p_gameData.b_adBonus = false;

            p_gameData.f_stat_timePlayed = 0f;
            p_gameData.n_stat_noAds = 0;
            p_gameData.n_noPrestige = 0;
            p_gameData.n_noBtnClicks = 0;

            p_gameData.n_progIndex = 0; 
            p_gameData.n_progReached = -1;
            p_gameData.f_progStartTimestamp = 0;
            p_gameData.b_progStarted = false;

            p_gameData.b_video_launch = false;
            p_gameData.n_launchCount = 0;

            p_gameData.b_soundOn = true;
            p_gameData.b_musicOn = true;
            p_gameData.b_notifOn = true;

            p_gameData.f_first_timeStamp = 0;
            p_gameData.b_firstLaunch = true;

            p_gameData.n_currentDay = -1;
            p_gameData.n_offerTimesShown = 0;
            p_gameData.n_offerTimesPurchased = 0;
            p_gameData.b_buyer = false;

            p_gameData.f_newsTimestamp = 0;

            p_gameData.n_globalProfitBonus = 0;
            p_gameData.n_goldProfitBonusIndex = 0;

            p_gameData.n_totalElements = 0;
            p_gameData.b_legacyElementUpdate = false;

            p_gameData.b_tutorialStarted = false;
            p_gameData.b_tutorialFinished = false;
            p_gameData.b_tutorialPaused = false;
            p_gameData.n_tutorialStep = 0;
            // Both tutorial strings are ten characters long and are restored only by a full reset.
            p_gameData.s_tutorialStepFinished = "ffffffffff";
            p_gameData.s_tutorialStepTriggered = "ttfffffttt";

            p_gameData.b_boostIdleActive = false;

            p_gameData.b_starterPurchased = false;

            p_gameData.b_gameRated = false;

            p_gameData.b_userCustomLang = false;
            p_gameData.n_userLangIndex = 0;

            p_gameData.n_sp_countGold = 0;
            p_gameData.n_sp_countVideo = 0;

            p_gameData.n_ufo_total = 0;

            p_gameData.n_elem_convert_total = 0;

            p_gameData.n_asteroid_count = 0;
            p_gameData.n_asteroid_lifecount = 0;

            p_gameData.n_asteroid_video_count = 0;

            p_gameData.b_boost_x3_locked = true;
            p_gameData.b_boost_x4_locked = true;

            p_gameData.n_stat_manager_total = 0;

            p_gameData.b_stat_bonus_x100 = false;

            p_gameData.b_gold_adjust = false;

            p_gameData.n_sp_reward_1 = 0;
            p_gameData.n_sp_reward_2 = 0;
            p_gameData.b_sp_rewardSet = false;

            p_gameData.b_progToClaim = false;

            p_gameData.n_gold_idleBonusStack = 0;
            p_gameData.f_timestamp_gold_idleBonus = 0;

            p_gameData.n_cashupgrade_startIndex = 0;
            p_gameData.n_cashupgrade_purchasedNo = 0;

            p_gameData.f_boost_duration_x4 = DataConsts.f_b1_duration;
            p_gameData.f_boost_cooldown_x4 = DataConsts.f_b1_cool;
            p_gameData.f_boost_duration_x3 = DataConsts.f_b2_duration;
            p_gameData.f_boost_cooldown_x3 = DataConsts.f_b2_cool;

            p_gameData.n_asteroid_gold_cycle = 0;

            p_gameData.s_cashupgrade_listIndex = "0;1;2;3;4;5;6;7;";

            p_gameData.n_gift_cycle = 0;

            p_gameData.n_down_showCount = 0;
            p_gameData.b_downComplete = false;

            p_gameData.b_offerRocketPurchased = false;
        }

        // The fields from here on are reset by both kinds of reset: current money, rocket level 1,
        // the gold flags, gift state and idle and boost timers.
        p_gameData.f_idleTimestamp = 0;
        p_gameData.f_totalMoney = 0f;

        p_gameData.n_rocketLevel = 1;
        p_gameData.n_buildingUpgradeModifier = 0;

        p_gameData.b_gold_x3 = false;
        p_gameData.b_gold_x7 = false;
        p_gameData.b_gold_x15 = false;
        p_gameData.b_gold_time = false;
        p_gameData.b_gold_launch = false;

        p_gameData.f_giftTimestamp = 0;
        p_gameData.n_giftCooldownIndex = 0;
        p_gameData.b_hasGift = false;

        p_gameData.f_boostProductionTime = 0;
        p_gameData.f_boostTimestamp = 0;
        p_gameData.f_idleProductionQty = 0;
        p_gameData.f_idleProductionTime = 0;

    }

    public void InitBoostData()
    {
        p_boostDataList = new List<BoostData>(DataConsts.NO_BOOST);
        for (int i = 0; i < DataConsts.NO_BOOST; i++)
        {
            BoostData tmpData = new BoostData((BoostType)i, 0, 0, false, false);
            p_boostDataList.Add(tmpData);
        }

    }

    /// <summary>
    /// Takes no prestige flag, so timers, running and cooldown flags and active counts are cleared
    /// by every reset; it needs NO_BOOST entries to exist.
    /// </summary>
    public void SetInitBoostData()
    {
        for (int i = 0; i < DataConsts.NO_BOOST; i++)
        {
            p_boostDataList[i].f_timestamp = 0;
            p_boostDataList[i].f_timestamp_cool = 0;
            p_boostDataList[i].b_running = false;
            p_boostDataList[i].b_cooldown = false;
            p_boostDataList[i].n_activeNo = 0;
        }
    }

    public void InitElementData()
    {
        p_elementDataList = new List<ElementData>(DataConsts.NO_ELEM);

        for (int i = 0; i < DataConsts.NO_ELEM; i++)
        {
            ElementData tmpData = new ElementData();
            p_elementDataList.Insert(i, tmpData);
        }
    }

    public void SetInitElementData(bool prestige = false)
    {
        // On prestige the element counts are kept as they are.
        if (prestige)
        {
            return;
        }

        for (int i = 0; i < DataConsts.NO_ELEM; i++)
        {
            p_elementDataList[i].n_availElements = 0;
            p_elementDataList[i].n_usedElements = 0;
            p_elementDataList[i].n_countElements = 0;
        }
    }

    public void InitGoalData()
    {
        p_goalDataList = new List<GoalData>(DataConsts.NO_GOALS_CAT);
        for(int i = 0; i < DataConsts.NO_GOALS_CAT; i++)
        {
            GoalData tmpData = new GoalData();
            p_goalDataList.Insert(i, tmpData);
        }
    }

    public void SetInitGoalData(bool prestige = false)
    {
        // On prestige goal progress and claim state are kept.
        if (prestige)
        {
            return;
        }

        for (int i = 0; i < DataConsts.NO_GOALS_CAT; i++)
        {
            p_goalDataList[i].n_goalIndex = 0;
            p_goalDataList[i].b_canClaimGoal = false;
            p_goalDataList[i].b_goalComplete = false;
        }

    }

    public void SetSave45()
    {
    }
}
