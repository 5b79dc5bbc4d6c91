/*
 * Fills the managers tab with one row per building and hires or trains managers. A level below 0
 * shows as "to hire". Each purchase pays the price of level+1, increments n_manager, saves, and
 * redraws the building and its row. A manager counts as maxed at GetManagerLevels()-1, both in the
 * return value and in the row display.
 */
using UnityEngine;

public class Managers_Handler : MonoBehaviour
{
    public static Managers_Handler instance = null;

    /// <summary>
    /// Indexed by building type number; every slot up to NO_MODULES must be set for SetRow.
    /// </summary>
    public SetItemData_Managers[] arr_managers = new SetItemData_Managers[DataConsts.NO_MODULES];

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

    void Start()
    {
        RefreshOnReset();
    }

    /// <summary>
    /// Hires the building's manager (level 0) or trains it one level; true once it has reached the
    /// table's last level.
    /// </summary>
    public bool OnBtnBuyManager(int type)
    {
        BuildingData data = DataManager.Instance.GetBuildingData((BuildingType)type);
        if (!data.b_isUnlocked)
        {
            GameManager.instance.ShowToast(LocalizationManager.instance.GetText(TextKeys.txt_mng_building_locked));
            return false;
        }
        // If SubstractMoney returns false, a toast shows and the level stays unchanged.
        if (!GameManager.instance.SubstractMoney(FileManager.Instance.GetManagerPrice(type, data.n_manager + 1)))
        {
            GameManager.instance.ShowToast(LocalizationManager.instance.GetText(TextKeys.txt_gen_no_money));
            return false;
        }
        data.n_manager++;
        DataManager.Instance.GetGameData().n_stat_manager_total++;
        DataManager.Instance.Save();
        GameManager.instance.RefreshBuilding(type);
        SetRow(type);
        // Example: with 5 levels in the table, reaching level 4 returns true.
        return data.n_manager >= FileManager.Instance.GetManagerLevels() - 1;
    }

    public void RefreshOnReset()
    {
        for (int i = 0; i < DataConsts.NO_MODULES; i++)
        {
            SetRow(i);
        }
    }

    void SetRow(int i)
    {
        SetItemData_Managers row = arr_managers[i];
        int level = DataManager.Instance.GetBuildingData((BuildingType)i).n_manager;
        bool maxed = level >= FileManager.Instance.GetManagerLevels() - 1;
        row.SetManagerBuilding(i);
        row.txt_managerName.text = TextsConsts.arr_managerNames[i];
        row.txt_buildingName.text = DataConsts.arr_buildingUpgradeNames[i];
        // A level below 0 shows the "to hire" text and an empty bonus.
        row.txt_Level.text = level < 0 ? LocalizationManager.instance.GetText(TextKeys.txt_mng_to_hire) : LevelText(level);
        row.txt_Bonus.text = level < 0 ? string.Empty : BonusText(level);
        row.txt_Button.text = LocalizationManager.instance.GetText(level < 0 ? TextKeys.txt_mng_hire : TextKeys.txt_mng_train);
        // When maxed, the next-level texts and the cost keep their earlier values, and
        // SetPurchased(true) sets the row's look.
        if (!maxed)
        {
            row.txt_LevelNew.text = LevelText(level + 1);
            row.txt_BonusNew.text = BonusText(level + 1);
            row.txt_Cost.text = Utils.FormatMoney(FileManager.Instance.GetManagerPrice(i, level + 1), true);
        }
        row.SetPurchased(maxed);
    }

    string LevelText(int level)
    {
        // The level number is appended to the localized label, e.g. label + "3".
        return LocalizationManager.instance.GetText(TextKeys.txt_mng_level) + level;
    }

    /// <summary>
    /// Speed and upgrade discount of a manager level, e.g. "x1.5 Discount 5%".
    /// </summary>
    string BonusText(int level)
    {
        // A discount of 0.05 is rounded to 5 and shown as "5%".
        return "x" + FileManager.Instance.GetManagerStep(level) + " " + LocalizationManager.instance.GetText(TextKeys.txt_mng_discount)
            + " " + Mathf.RoundToInt(FileManager.Instance.GetManagerDiscount(level) * 100) + "%";
    }
}
