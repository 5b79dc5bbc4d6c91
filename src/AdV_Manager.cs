using System;
using System.Collections.Generic;

/// <summary>
/// The economy: production, upgrade costs, boosts, dark matter and prestige, reward chances.
/// Plain singleton like DataManager; Init must run after DataManager.Read.
/// </summary>
public sealed class AdV_Manager
{
    static readonly AdV_Manager _instance = new AdV_Manager();

    public static AdV_Manager Instance => _instance;

    /// <summary>
    /// Boosts running now, each multiplying production.
    /// </summary>
    HashSet<BoostType> p_activeBoosts = new HashSet<BoostType>();

    // Space program reward chances, from config
    int n_elemChance;
    int n_elemMax;
    int n_goldChance;
    int n_goldMax;

    public void Init()
    {
        p_activeBoosts.Clear();
        InitRewardChances();
    }

    public void InitRewardChances()
    {
        ConfigSaveData config = DataManager.Instance.GetConfigData();
        n_elemChance = config.n_sp_elem_chance;
        n_elemMax = config.n_sp_elem_max;
        n_goldChance = config.n_sp_gold_chance;
        n_goldMax = config.n_sp_gold_max;
    }

    /// <summary>
    /// A space program's reward: each element slot is filled with a chance of
    /// n_sp_elem_chance in n_sp_elem_max, gold with n_sp_gold_chance in n_sp_gold_max.
    /// </summary>
    public SpaceProgramReward GetSpaceProgramReward(Random random)
    {
        SpaceProgramReward reward = new SpaceProgramReward();
        for (int i = 0; i < 2; i++)
        {
            if (n_elemMax > 0 && random.Next(n_elemMax) < n_elemChance)
            {
                reward.elements[reward.no_elements] = random.Next(DataConsts.NO_ELEM);
                reward.no_elements++;
            }
        }
        if (n_goldMax > 0 && random.Next(n_goldMax) < n_goldChance)
        {
            reward.gold = DataManager.Instance.GetConfigData().n_sp_gold_qty;
        }
        return reward;
    }

    // PRODUCTION

    /// <summary>
    /// Money one cycle pays: base profit times level times every bonus and running boost.
    /// </summary>
    public double GetProductionQty(BuildingType type)
    {
        BuildingData data = DataManager.Instance.GetBuildingData(type);
        return DataConsts.arr_baseBuildingProfit[(int)type] * data.n_level * GetProductionBonus(type) * GetBoostMultiplier();
    }

    /// <summary>
    /// Seconds of one cycle; a trained manager's step shortens it.
    /// </summary>
    public double GetProductionTime(BuildingType type, bool withManager)
    {
        double time = DataConsts.arr_baseBuildingTime[(int)type];
        int manager = DataManager.Instance.GetBuildingData(type).n_manager;
        if (withManager && manager >= 0)
        {
            time /= FileManager.Instance.GetManagerStep(manager);
        }
        return time;
    }

    /// <summary>
    /// The building's own bonuses (elements, cash upgrades) times the global, gold and prestige
    /// ones.
    /// </summary>
    public double GetProductionBonus(BuildingType type)
    {
        BuildingData data = DataManager.Instance.GetBuildingData(type);
        GameData game = DataManager.Instance.GetGameData();
        double bonus = data.f_profitBonus * data.f_elementBonus * Math.Max(1, data.f_cashupgradeBonus);
        bonus *= Math.Max(1, game.n_globalProfitBonus);
        bonus *= DataConsts.arr_gold_multipliers[Math.Min(game.n_goldProfitBonusIndex, DataConsts.arr_gold_multipliers.Length - 1)];
        bonus *= GetPrestigeBonus();
        return Math.Round(bonus, 2);
    }

    double GetBoostMultiplier()
    {
        double multiplier = 1;
        foreach (BoostType boost in p_activeBoosts)
        {
            multiplier *= GetBoostValue(boost);
        }
        return multiplier;
    }

    double GetBoostValue(BoostType type)
    {
        switch (type)
        {
            case BoostType.BOOST_X4: return DataConsts.BOOST_X4_VAL;
            case BoostType.BOOST_X3: return DataConsts.BOOST_X3_VAL;
            case BoostType.BOOST_VIDEO: return GetAdBoost();
            case BoostType.BOOST_GOLD_10X: return DataConsts.gold_multiplier_x10;
            case BoostType.BOOST_GOLD_50X: return DataConsts.gold_multiplier_x50;
        }
        return 1;
    }

    /// <summary>
    /// Money all unlocked buildings make in that many hours at their current rate.
    /// </summary>
    public double GetProfitHours(int hours)
    {
        double profit = 0;
        for (int i = 0; i < DataConsts.NO_MODULES; i++)
        {
            BuildingType type = (BuildingType)i;
            if (DataManager.Instance.GetBuildingData(type).b_isUnlocked)
            {
                profit += GetProductionQty(type) / GetProductionTime(type, true) * 3600d * hours;
            }
        }
        return profit;
    }

    // UPGRADES

    /// <summary>
    /// The next level's price.
    /// </summary>
    public double GetBuildingUpgradeCost(BuildingType type)
    {
        return GetBuildingMultipleUpgradeCost(type, 1, 0);
    }

    /// <summary>
    /// The sum of the next levels' single prices.
    /// </summary>
    public double GetBuildingMultipleUpgradeCost(BuildingType type, int levels, int multiIndex)
    {
        int level = DataManager.Instance.GetBuildingData(type).n_level;
        double cost = 0;
        for (int i = 0; i < levels; i++)
        {
            cost += GetLevelCost(type, level + i);
        }
        return cost;
    }

    /// <summary>
    /// As many levels as the money held pays for, and their cost; no level when even one is too
    /// dear, with that one's cost.
    /// </summary>
    public BuildingUpgradeMaxData GetBuildingMaxUpgradeCost(BuildingType type)
    {
        BuildingUpgradeMaxData maxData = new BuildingUpgradeMaxData();
        int level = DataManager.Instance.GetBuildingData(type).n_level;
        double money = DataManager.Instance.GetGameData().f_totalMoney;
        double next = GetLevelCost(type, level);

        while (maxData.cost + next <= money)
        {
            maxData.cost += next;
            maxData.levels++;
            next = GetLevelCost(type, level + (int)maxData.levels);
        }

        if (maxData.levels == 0)
        {
            maxData.cost = next;
        }
        return maxData;
    }

    /// <summary>
    /// The price of the level after this one: base cost times the growth per level past the first,
    /// less a hired manager's discount.
    /// </summary>
    double GetLevelCost(BuildingType type, int level)
    {
        BuildingData data = DataManager.Instance.GetBuildingData(type);
        double cost = DataConsts.arr_baseBuildingCost[(int)type] * Math.Pow(DataConsts.arr_buildingCostCoef[(int)type], Math.Max(0, level - 1));
        if (data.n_manager >= 0)
        {
            cost *= 1 - FileManager.Instance.GetManagerDiscount(data.n_manager);
        }
        return cost;
    }

    /// <summary>
    /// How many floors a building of that level shows, 0 to 7.
    /// </summary>
    public int GetBuildingLevelForAnim(int level)
    {
        int floors = 0;
        for (int i = 0; i < DataConsts.arr_buildingAnimLevels.Length; i++)
        {
            if (level >= DataConsts.arr_buildingAnimLevels[i])
            {
                floors = i;
            }
        }
        return floors;
    }

    /// <summary>
    /// How far the building is from its last floor to the next, 0 to 1.
    /// </summary>
    public float GetBuildingLevelProgress(BuildingType type)
    {
        int level = DataManager.Instance.GetBuildingData(type).n_level;
        int floors = GetBuildingLevelForAnim(level);
        if (floors >= DataConsts.arr_buildingAnimLevels.Length - 1)
        {
            return 1f;
        }
        int from = DataConsts.arr_buildingAnimLevels[floors];
        int to = DataConsts.arr_buildingAnimLevels[floors + 1];
        return (float)(level - from) / (to - from);
    }

    // BOOSTS

    public void StartBoost(BoostType type, bool start)
    {
        if (start)
        {
            p_activeBoosts.Add(type);
        }
        else
        {
            p_activeBoosts.Remove(type);
        }
    }

    public void StopBoost(BoostType type)
    {
        p_activeBoosts.Remove(type);
    }

    /// <summary>
    /// The video boost's multiplier.
    /// </summary>
    public int GetAdBoost()
    {
        return DataConsts.BOOST_VIDEO_VAL;
    }

    // DARK MATTER AND PRESTIGE

    /// <summary>
    /// Dark matter lifetime money is worth: n for n * n times the base.
    /// </summary>
    double GetTotalDarkMatter()
    {
        return Math.Floor(Math.Sqrt(DataManager.Instance.GetGameData().f_lifetimeMoney / DataConsts.f_darkMatterBase));
    }

    public double GetDarkMatterToClaim()
    {
        return Math.Max(0, GetTotalDarkMatter() - DataManager.Instance.GetGameData().f_claimedDarkMatter);
    }

    public double GetUsableDarkMatter()
    {
        GameData game = DataManager.Instance.GetGameData();
        return Math.Max(0, game.f_claimedDarkMatter - game.f_spentDarkMatter);
    }

    /// <summary>
    /// Usable dark matter after a prestige that claims what there is to claim.
    /// </summary>
    public double GetTotalUsableDarkMatter()
    {
        return GetUsableDarkMatter() + GetDarkMatterToClaim();
    }

    public double GetPrestigeBonus()
    {
        return 1 + GetUsableDarkMatter() * DataConsts.f_darkMatterBonus;
    }

    public double GetNewPrestigeBonus()
    {
        return 1 + GetTotalUsableDarkMatter() * DataConsts.f_darkMatterBonus;
    }

    /// <summary>
    /// Lifetime money still needed for one more dark matter.
    /// </summary>
    public double GetMoneyToPrestige()
    {
        double next = GetTotalDarkMatter() + 1;
        return next * next * DataConsts.f_darkMatterBase - DataManager.Instance.GetGameData().f_lifetimeMoney;
    }

    public int GetSpaceRacePoints()
    {
        GameData game = DataManager.Instance.GetGameData();
        return game.n_progIndex * DataConsts.n_srp_missions + game.n_noPrestige * DataConsts.n_srp_prestige + game.n_ufo_total * DataConsts.n_srp_ufo;
    }
}
