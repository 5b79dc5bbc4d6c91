/*
 * Keeps element counts in DataManager and the element panel in step. AddElements raises the owned
 * and lifetime counts, OnBtnConvert spends owned elements on a building bonus, and each refresh
 * redraws texts and progress from saved data. Every change is saved at once through
 * DataManager.Save. The cost of a conversion comes from FileManager, using the building's current
 * common index. Start wires each button to its building index before the first refresh.
 */
using System;
using TMPro;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// The elements owned and, per unlocked building, a row whose convert button spends the two
/// elements the building needs to raise its element bonus by one.
/// </summary>
public class Elements_Handler : MonoBehaviour
{
    public static Elements_Handler instance = null;

    public TextMeshProUGUI[] arr_txtElements = new TextMeshProUGUI[DataConsts.NO_ELEM];
    public Set_ElementUpgrade[] arr_elemRows = new Set_ElementUpgrade[DataConsts.NO_MODULES];
    public Button[] arr_btnConvert = new Button[DataConsts.NO_MODULES];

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
        for (int i = 0; i < DataConsts.NO_MODULES; i++)
        {
            // Copied on each pass so each lambda keeps its own index; capturing i instead would
            // give every button the final value, 8.
            int index = i;
            arr_btnConvert[i].onClick.AddListener(() => OnBtnConvert(index));
        }
        RefreshOnPrestige();
    }

    public void AddElements(int index, int qty)
    {
        ElementData data = DataManager.Instance.GetElementData(index);
        // Spending lowers only n_availElements; n_countElements and the game total are never
        // lowered.
        data.n_availElements += qty;
        data.n_countElements += qty;
        DataManager.Instance.GetGameData().n_totalElements += qty;
        DataManager.Instance.Save();
    }

    void OnBtnConvert(int index)
    {
        BuildingData building = DataManager.Instance.GetBuildingData((BuildingType)index);
        BuildingElementUpgrade upgrade = GetUpgrade(index);
        ElementData e1 = DataManager.Instance.GetElementData(upgrade.indexE1);
        ElementData e2 = DataManager.Instance.GetElementData(upgrade.indexE2);
        // Both parts must be affordable before either is spent, so a refused conversion changes
        // nothing.
        if (e1.n_availElements < upgrade.qtyE1 || e2.n_availElements < upgrade.qtyE2)
        {
            GameManager.instance.ShowToast(LocalizationManager.instance.GetText(TextKeys.txt_building_no_elements));
            return;
        }

        e1.n_availElements -= upgrade.qtyE1;
        e1.n_usedElements += upgrade.qtyE1;
        e2.n_availElements -= upgrade.qtyE2;
        e2.n_usedElements += upgrade.qtyE2;
        // n_elementCommonIndex is left unchanged here, so GetUpgrade returns the same cost for the
        // next conversion.
        building.f_elementBonus++;
        building.n_elementQty++;
        GameData game = DataManager.Instance.GetGameData();
        game.n_elem_convert_total++;
        DataManager.Instance.Save();

        // After saving, the building's production is refreshed, the panel is redrawn and the
        // element goal is checked against the new conversion total.
        GameManager.instance.RefreshBuilding(index);
        RefreshElementValues();
        Goals_Handler.instance.CheckGoal(GoalType.Element, game.n_elem_convert_total);
    }

    BuildingElementUpgrade GetUpgrade(int index)
    {
        BuildingData building = DataManager.Instance.GetBuildingData((BuildingType)index);
        // The cost row is chosen by the building's saved n_elementCommonIndex within the Common
        // tier.
        return FileManager.Instance.GetBuildingElement((BuildingType)index, ElementUpgradeType.Common, building.n_elementCommonIndex);
    }

    /// <summary>
    /// The elements owned, and each row: the building, its cost in elements, its bonus now and
    /// after a conversion, and how much of the cost is owned.
    /// </summary>
    public void RefreshElementValues()
    {
        for (int i = 0; i < DataConsts.NO_ELEM; i++)
        {
            arr_txtElements[i].text = DataManager.Instance.GetElementData(i).n_availElements.ToString();
        }

        // Every row is refreshed, including hidden rows of locked buildings.
        for (int i = 0; i < DataConsts.NO_MODULES; i++)
        {
            BuildingElementUpgrade upgrade = GetUpgrade(i);
            float bonus = DataManager.Instance.GetBuildingData((BuildingType)i).f_elementBonus;
            // Each part counts at most its own quantity, so extra of one element cannot make up
            // for the other. Example: a cost of 5 of E1 plus 3 of E2, with 9 and 1 owned, gives 5
            // + 1 = 6 of 8.
            int owned = Math.Min(DataManager.Instance.GetElementData(upgrade.indexE1).n_availElements, upgrade.qtyE1)
                + Math.Min(DataManager.Instance.GetElementData(upgrade.indexE2).n_availElements, upgrade.qtyE2);
            Set_ElementUpgrade row = arr_elemRows[i];
            row.txt_name.text = DataConsts.arr_buildingUpgradeNames[i];
            row.txt_description.text = upgrade.qtyE1 + " " + TextsConsts.arr_elemNameShort[upgrade.indexE1]
                + " + " + upgrade.qtyE2 + " " + TextsConsts.arr_elemNameShort[upgrade.indexE2];
            row.txt_multiplier.text = string.Format(TextsConsts.txt_prestige_val, bonus);
            // Shows the bonus one conversion would give, which is the current bonus plus one.
            row.txt_nextBonus.text = string.Format(TextsConsts.txt_prestige_val, bonus + 1);
            row.txt_progress.text = owned + "/" + (upgrade.qtyE1 + upgrade.qtyE2);
            // The fraction of the cost owned, from 0 to 1; 6 of 8 gives 0.75.
            row.progressBar.SetFixedValue((float)owned / (upgrade.qtyE1 + upgrade.qtyE2));
        }
    }

    public void RefreshOnBuildingUnlocked(int index)
    {
        arr_elemRows[index].gameObject.SetActive(true);
        RefreshElementValues();
    }

    /// <summary>
    /// Only the rows of unlocked buildings show; the bonuses and elements are kept.
    /// </summary>
    public void RefreshOnPrestige()
    {
        for (int i = 0; i < DataConsts.NO_MODULES; i++)
        {
            arr_elemRows[i].gameObject.SetActive(DataManager.Instance.GetBuildingData((BuildingType)i).b_isUnlocked);
        }
        RefreshElementValues();
    }

    public int GetTotalElementsUsed()
    {
        int total = 0;
        for (int i = 0; i < DataConsts.NO_ELEM; i++)
        {
            // Only conversions raise n_usedElements, so this total counts every element ever
            // spent.
            total += DataManager.Instance.GetElementData(i).n_usedElements;
        }
        return total;
    }

    /// <summary>
    /// Whether a building's element bonus has reached x100.
    /// </summary>
    public bool CheckBonusAchivement()
    {
        for (int i = 0; i < DataConsts.NO_MODULES; i++)
        {
            // Any single building at 100 or more is enough, and the search stops there.
            if (DataManager.Instance.GetBuildingData((BuildingType)i).f_elementBonus >= 100)
            {
                return true;
            }
        }
        return false;
    }
}
