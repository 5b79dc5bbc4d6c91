/*
 * Loads the game's balance tables from CSV files packaged with the app and serves them through
 * index-based getters on one shared instance held in a static field. The private constructor first
 * fills the per-element, per-module and per-goal-category lists with empty holders. It then calls
 * six readers in turn. Each reader fetches its file through ReadFromFile, splits it with
 * CSVUtil.SplitCsvGrid, reads a row count near the top of the grid and appends each data row into
 * the matching lists. A file that cannot be fetched, or is empty, leaves its lists empty.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using UnityEngine;

public sealed class FileManager
{
	private readonly string FILE_SP = "sp.csv";
	private readonly string FILE_ELEMENTS = "elem.csv";
    private readonly string FILE_ELEM_UPGRADES = "elemupgrades.csv";
    private readonly string FILE_GIFT = "gift.csv";
    private readonly string FILE_MANAGERS = "managers.csv";
    private readonly string FILE_CASH_UPGRADES = "cashupgrades.csv";
    private readonly string FILE_GOALS = "goals.csv";

    //Space Program Data
    private SpaceProgramValues p_spaceProgramData;
	private List<ElementValues> p_elementData;

	//Element upgrade data
	private List<BuildingValues> p_buildingElemData;

    //Gift data
    private GiftValues p_giftValues;

    //Managers
    private List<ManagerPrices> p_managerPrices;
    private ManagerBonuses p_managerBonuses;

    //Cash upgrades
    private CashUpgardesValues p_cashUpgradeValues;

    //Goals
    private List<GoalValues> p_goalValues;

    /// <summary>
    /// Created by the static initializer, so all six files are read synchronously inside the
    /// private constructor when the type is initialized. An exception thrown by any reader surfaces
    /// as a TypeInitializationException.
    /// </summary>
    private static readonly FileManager _instance = new FileManager();

    public static FileManager Instance
    {
        get { return _instance; }
    }

    private FileManager()
    {
        p_spaceProgramData = new SpaceProgramValues();
		p_elementData = new List<ElementValues>();
        p_buildingElemData = new List<BuildingValues>(DataConsts.NO_MODULES);
        p_giftValues = new GiftValues();

        p_managerPrices = new List<ManagerPrices>(DataConsts.NO_MODULES);
        p_managerBonuses = new ManagerBonuses();

        p_cashUpgradeValues = new CashUpgardesValues();

        p_goalValues = new List<GoalValues>();

        // One loop adds NO_ELEM empty holders to each of the three per-item lists, and adds goal
        // holders only on the first NO_GOALS_CAT passes. The readers index these holders directly
        // (p_buildingElemData[j], p_managerPrices[j], p_goalValues[category]), so this loop must
        // run before the Read calls below.
        for (int i = 0; i < DataConsts.NO_ELEM; i++)
		{
			p_elementData.Add(new ElementValues());
            p_buildingElemData.Add(new BuildingValues());
            p_managerPrices.Add(new ManagerPrices());

            if (i < DataConsts.NO_GOALS_CAT)
            {
                p_goalValues.Add(new GoalValues());    
            } 
        }

		ReadSPData();
        ReadtElemUpgradeData();
        ReadGiftData();
        ReadManagerData();
        ReadCashUpgradeData();
        ReadGoalData();
    }

    public void Init()
	{
	}

	private string GetFilePath()
	{
		// Points inside the application package at its assets folder, the jar URL form Unity uses
		// for packaged files on Android.
		return "jar:file://" + Application.dataPath + "!/assets/";
	}

	public string ReadFromFile(string filename)
	{
        string fileContent = null;
        var filePath = GetFilePath() + filename;

        // WWW fetches the URL, and the empty loop below spins the calling thread until the
        // download finishes. The method therefore returns only once the full text or an error is
        // available, and it blocks whichever thread calls it, here the one initializing the class.
        WWW www = new WWW(filePath);

        while (!www.isDone)
        {
        }

        // Handle the result
        if (string.IsNullOrEmpty(www.error))
        {
            fileContent = www.text;
        }
        else
        {
            fileContent = null;
        }
        www.Dispose();
        return fileContent;
	}

    /*
     * Read the space program data
     */
    private void ReadSPData()
    {
        string fileOutput = ReadFromFile(FILE_SP);

        if (!string.IsNullOrEmpty(fileOutput))
        {
            string[,] grid = CSVUtil.SplitCsvGrid(fileOutput);

            // Here the row count sits in grid[0, 1] and data starts at row 2; in every reader the
            // first subscript is the column and the second the row. List.Insert at the row's own
            // index needs indices to arrive as 0, 1, 2 and so on: inserting past Count throws, and
            // a repeated index shifts the earlier entry up.
            int lines = int.Parse(grid[0, 1]);

            //Start at 2
            for (int i = 2; i < lines + 2; i++)
            {
                int index = int.Parse(grid[0, i]);

                p_spaceProgramData.arr_spDates.Insert(index, grid[1, i]);
                p_spaceProgramData.arr_spDescriptions.Insert(index, grid[2, i]);
                p_spaceProgramData.arr_spNames.Insert(index, grid[3, i]);
                p_spaceProgramData.arr_spTypes.Insert(index, grid[4, i]);
                p_spaceProgramData.arr_spSpeeds.Insert(index, grid[5, i]);
                p_spaceProgramData.arr_spDistances.Insert(index, grid[6, i]);
                // The files write decimals with a dot whatever the device's language.
                p_spaceProgramData.arr_spTimes.Insert(index, double.Parse(grid[7, i], CultureInfo.InvariantCulture));
                p_spaceProgramData.arr_spCosts.Insert(index, double.Parse(grid[8, i], CultureInfo.InvariantCulture));
            }
        }
    }

	/*
	 * Read the Element data
	 */
	private void ReadElemData()
	{
		string fileOutput = ReadFromFile(FILE_ELEMENTS);

		if (!string.IsNullOrEmpty(fileOutput))
		{
			string[,] grid = CSVUtil.SplitCsvGrid(fileOutput);
			// In this file the count is in grid[0, 0] and data starts at row 1. Each row holds one
			// value per element in columns 1 to NO_ELEM, appended to that element's list.
			int lines = int.Parse(grid[0, 0]);

			//Start at 1
			for (int i = 1; i < lines + 1; i++)
			{
				int index = int.Parse(grid[0, i]);

				for (int j = 0; j < DataConsts.NO_ELEM; j++)
				{
					//+ 1 as the first is the index
					p_elementData[j].arr_elem_sp.Insert(index, int.Parse(grid[j + 1, i]));
				}
			}
		}
	}

    /*
     * Read the upgrade element data
     */
    private void ReadtElemUpgradeData()
	{
		string fileOutput = ReadFromFile(FILE_ELEM_UPGRADES);

		if (!string.IsNullOrEmpty(fileOutput))
		{
			string[,] grid = CSVUtil.SplitCsvGrid(fileOutput);

            // Unlike the space program file, the count here is in grid[0, 0], although data still
            // starts at row 2.
            int lines = int.Parse(grid[0, 0]);

            //Start at 2
            for (int i = 2; i < lines + 2; i++)
            {
                int index = int.Parse(grid[0, i]);

                for (int j = 0; j < DataConsts.NO_MODULES; j++)
                {
                    // Each module owns four columns (E1 index, E1 quantity, E2 index, E2
                    // quantity), stored as a pair at slots index*2 and index*2+1. For module j = 1
                    // and row index 3, columns 5 and 7 go to arr_common_index[6] and [7], and
                    // columns 6 and 8 go to arr_common_qty[6] and [7].
                    p_buildingElemData[j].arr_common_index.Insert(index*2, int.Parse(grid[1 + j*4, i]));
                    p_buildingElemData[j].arr_common_index.Insert(index*2 + 1, int.Parse(grid[3 + j * 4, i]));
                    p_buildingElemData[j].arr_common_qty.Insert(index*2, int.Parse(grid[2 + j * 4, i]));
                    p_buildingElemData[j].arr_common_qty.Insert(index * 2 + 1, int.Parse(grid[4 + j * 4, i]));
                }
            }
		}
	}

    /*
    * Read the gift data
    */
    private void ReadGiftData()
    {
        string fileOutput = ReadFromFile(FILE_GIFT);

        if (!string.IsNullOrEmpty(fileOutput))
        {
            string[,] grid = CSVUtil.SplitCsvGrid(fileOutput);

            // As in the space program file, the count is in grid[0, 1] and data starts at row 2.
            int lines = int.Parse(grid[0, 1]);

            //Start at 2
            for (int i = 2; i < lines + 2; i++)
            {
                int index = int.Parse(grid[0, i]);

                p_giftValues.arr_gift_type.Insert(index, int.Parse(grid[1, i]));
                p_giftValues.arr_gift_amount.Insert(index, int.Parse(grid[2, i]));
                p_giftValues.arr_gift_hasVideoAd.Insert(index, int.Parse(grid[3, i]));
                p_giftValues.arr_gift_chance.Insert(index, int.Parse(grid[4, i]));
                p_giftValues.arr_gift_duration.Insert(index, int.Parse(grid[5, i]));
            }
        }
    }

    private void ReadManagerData()
    {
        string fileOutput = ReadFromFile(FILE_MANAGERS);

        if (!string.IsNullOrEmpty(fileOutput))
        {
            string[,] grid = CSVUtil.SplitCsvGrid(fileOutput);

            // The count is in grid[0, 0] and data starts at row 1. Each row is one manager level:
            // its step, its discount, then one price per module.
            int lines = int.Parse(grid[0, 0]);

            //Start at 1
            for (int i = 1; i < lines + 1; i++)
            {
                int index = int.Parse(grid[0, i]);

                p_managerBonuses.arr_steps.Insert(index, float.Parse(grid[1, i], CultureInfo.InvariantCulture));
                p_managerBonuses.arr_discount.Insert(index, float.Parse(grid[2, i], CultureInfo.InvariantCulture));

                for(int j=0;j<DataConsts.NO_MODULES;j++)
                {
                    //+ 3 as the first columns are the index, step and discount
                    p_managerPrices[j].arr_prices.Insert(index, double.Parse(grid[j + 3, i], CultureInfo.InvariantCulture));
                }
            }
        }
    }

    private void ReadCashUpgradeData()
    {
        string fileOutput = ReadFromFile(FILE_CASH_UPGRADES);

        if (!string.IsNullOrEmpty(fileOutput))
        {
            string[,] grid = CSVUtil.SplitCsvGrid(fileOutput);

            // The total is also kept for GetCashUpgradeNo, and data starts at row 2.
            int total = int.Parse(grid[0, 0]);
            p_cashUpgradeValues.n_totalUpgradeNo = total;

            //Start at 2
            for (int i = 2; i < total + 2; i++)
            {
                int index = int.Parse(grid[0, i]);

                p_cashUpgradeValues.arr_upgrade_type.Insert(index, int.Parse(grid[1, i]));
                p_cashUpgradeValues.arr_upgrade_type_index.Insert(index, int.Parse(grid[2, i]));

                double costMan = double.Parse(grid[3, i], CultureInfo.InvariantCulture);
                double costExp = double.Parse(grid[4, i], CultureInfo.InvariantCulture);
                // Costs are written as a mantissa and a power of ten so large values fit the
                // sheet: 2.5 and 6 give 2.5 × 10^6 = 2,500,000.
                p_cashUpgradeValues.arr_upgrade_cost.Insert(index, costMan* Math.Pow(10, costExp));

                p_cashUpgradeValues.arr_upgrade_value.Insert(index, float.Parse(grid[5, i], CultureInfo.InvariantCulture));
            }
        }
    }

    private void ReadGoalData()
    {
        string fileOutput = ReadFromFile(FILE_GOALS);

        if (!string.IsNullOrEmpty(fileOutput))
        {
            string[,] grid = CSVUtil.SplitCsvGrid(fileOutput);

            int total = int.Parse(grid[0, 0]);

            // The index column is not read here; rows are placed purely by their order in the
            // file.
            int goal = 0;
            int category = 0;
            
            for (int i = 2; i < total + 2; i++)
            {
                // If the file has more than NO_GOALS_CAT * 5 rows, category runs past p_goalValues
                // and throws.
                if(goal>=5)
                {
                    goal = 0;
                    category++;
                }

                p_goalValues[category].arr_goal_rewards.Insert(goal, int.Parse(grid[1, i]));
                p_goalValues[category].arr_goal_target.Insert(goal, int.Parse(grid[2, i]));
                goal++;
            }
        }
    }

    public int GetCashUpgradeNo()
    {
        return p_cashUpgradeValues.n_totalUpgradeNo;
    }

    public double GetCashUpgradeCost(int index)
    {
        return p_cashUpgradeValues.arr_upgrade_cost[index];
    }

    public int GetCashUpgradeTypeIndex(int index)
    {
        return p_cashUpgradeValues.arr_upgrade_type_index[index];
    }

    public float GetCashUpgradeValue(int index)
    {
        return p_cashUpgradeValues.arr_upgrade_value[index];
    }

    public CashUpgradeType GetCashUpgradeType(int index)
    {
        // The stored integer is cast straight to the enum without checking that it names a defined
        // member.
        return (CashUpgradeType)p_cashUpgradeValues.arr_upgrade_type[index];
    }

    public double GetManagerPrice(int manager, int level)
    {
        // An out-of-range manager falls back to manager 0 at level 0. Level is not checked, so a
        // level outside the list makes the List indexer throw.
        if(manager>=0 && manager< DataConsts.NO_MODULES)
        {
            return p_managerPrices[manager].arr_prices[level];
        }
        return p_managerPrices[0].arr_prices[0];
    }

    public float GetManagerStep(int level)
    {
        // Level zero and below read entry 0, so -1 returns arr_steps[0].
        if (level > 0)
        {
            return p_managerBonuses.arr_steps[level];
        }
        return p_managerBonuses.arr_steps[0];
    }

    /// <summary>
    /// Number of manager levels in the table: 0 is hired, the last is maxed.
    /// </summary>
    public int GetManagerLevels()
    {
        // Steps and discounts are inserted row by row together, so this count matches the discount
        // table as well.
        return p_managerBonuses.arr_steps.Count;
    }

    public float GetManagerDiscount(int level)
    {
        // Same fallback as GetManagerStep for level zero or below.
        if (level > 0)
        {
            return p_managerBonuses.arr_discount[level];
        }
        return p_managerBonuses.arr_discount[0];
    }

    public GiftValues GetGiftData()
    {
        return p_giftValues;
    }

    public int GetGoalReward(int type, int index)
    {
        // A negative index reads goal 0; type is used unchecked as the category.
        if (index > 0)
        {
            return p_goalValues[type].arr_goal_rewards[index];
        }
        return p_goalValues[type].arr_goal_rewards[0];
    }

    public int GetGoalTarget(int type, int index)
    {
        if (index > 0)
        {
            return p_goalValues[type].arr_goal_target[index];
        }
        return p_goalValues[type].arr_goal_target[0];
    }

    //Get a specific element upgrade from a building
    //ie: get E1 and E2 for an header in row 4
    public BuildingElementUpgrade GetBuildingElement(BuildingType buildingType, ElementUpgradeType elementType, int index)
    {
        BuildingElementUpgrade elem = new BuildingElementUpgrade();

        int building = (int)buildingType;

        // Each row stored two entries, so row index 4 maps to slots 8 and 9.
        index *= 2;

        //I currently have only common upgrades implemented
        if (elementType == ElementUpgradeType.Common && index < p_buildingElemData[building].arr_common_index.Count)
        {
            elem.indexE1 = p_buildingElemData[building].arr_common_index[index]-1; //-1 because the element index counts starting at 1 instead of 0
            elem.indexE2 = p_buildingElemData[building].arr_common_index[index + 1]-1;
            elem.qtyE1 = p_buildingElemData[building].arr_common_qty[index];
            elem.qtyE2 = p_buildingElemData[building].arr_common_qty[index + 1];
        }
        return elem;
    }

    public string GetSP_Date(int index)
    {
        // Unlike names, times and costs, this getter does not clamp, so an index past Count
        // throws.
        return p_spaceProgramData.arr_spDates[index];
    }

    public string GetSP_Description(int index)
    {
        return p_spaceProgramData.arr_spDescriptions[index];
    }

    public string GetSP_Name(int index)
    {
        // Clamped to the last mission like the times and costs.
        index = Math.Min(index, p_spaceProgramData.arr_spNames.Count - 1);
        return p_spaceProgramData.arr_spNames[index];
    }

    public string GetSP_Type(int index)
    {
        return p_spaceProgramData.arr_spTypes[index];
    }

    public string GetSP_Speed(int index)
    {
        return p_spaceProgramData.arr_spSpeeds[index];
    }

    public string GetSP_Distance(int index)
    {
        return p_spaceProgramData.arr_spDistances[index];
    }

    public double GetSP_Times(int index)
    {
        // An index past the end returns the last mission: with 10 entries, index 12 reads entry 9.
        // Negative indices are not adjusted.
        if(index >= p_spaceProgramData.arr_spTimes.Count)
        {
            index = p_spaceProgramData.arr_spTimes.Count - 1;
        }

        return p_spaceProgramData.arr_spTimes[index];
    }

    public double GetSP_Costs(int index)
    {
        // Clamped to the last mission, the same way as GetSP_Times.
        if (index >= p_spaceProgramData.arr_spCosts.Count)
        {
            index = p_spaceProgramData.arr_spCosts.Count - 1;
        }
        
        return p_spaceProgramData.arr_spCosts[index];
    }
}
