/*
 * Serializable state of one building: base profit, speed and cost, level, manager, production
 * flags and start time, plus global multipliers and element and cash-upgrade bonuses. The
 * constructor copies its arguments into the matching fields, and fields it does not take, such as
 * the element indices and f_cashupgradeBonus, start at zero.
 */
using System;

[Serializable]
public class BuildingData
{
	public long l_baseProfit;
	public float f_baseSpeed;
	public long l_baseCost;

	public BuildingType e_type;
	public string s_name;
	public int n_level;
	public int n_manager;
	public bool b_isProducing;
	public bool b_isUnlocked;
	public bool b_autoProduce;
	public double f_startTimestamp;

	public float f_globalASpeedIn;
	public float f_globalAMultiplier;
	public float f_profitBonus;
	public double f_costBonus;

	/// <summary>
	/// Fixed table of three cost bonus values; readonly stops the array reference being replaced
	/// but not its entries being changed.
	/// </summary>
	public readonly double[] arr_costBonus = { 0.0, 0.1, 0.25 };

	public int n_curIndexBonus;
	public float f_elementBonus;
	public int n_elementCommonIndex;
	public int n_elementRareIndex;
	public int n_elementEpicIndex;
	public int n_elementQty;
	public double f_elemConvTimestamp;
	public float f_elemBonusReport;

	/// <summary>
	/// CashUpgrade_Handler.CompletePurchase adds the value of each upgrade bought for this building
	/// here.
	/// </summary>
	public float f_cashupgradeBonus;

	public BuildingData ()
	{

	}

	public BuildingData (
		BuildingType type,
		string name,
		int level,
		int manager,
		bool producing,
		bool unlocked,
		bool auto,
		double startTimestamp,
		double idleTimestamp,
		long baseProfit,
		float baseSpeed,
		long baseCost,
		float globalSpeedInc,
		float globalMultiplier,
		int element,
		int profitBonus = 1,
		double costBonus = 0.0)
	{
		e_type = type;
		s_name = name;
		n_level = level;
		n_manager = manager;
		b_isProducing = producing;
		b_isUnlocked = unlocked;
		b_autoProduce = auto;
		f_startTimestamp = startTimestamp;

		l_baseProfit = baseProfit;
		f_baseSpeed = baseSpeed;
		l_baseCost = baseCost;

		f_globalASpeedIn = globalSpeedInc;
		f_globalAMultiplier = globalMultiplier;
		f_profitBonus = profitBonus;
		f_costBonus = costBonus;
		n_elementQty = element;
	}
}
