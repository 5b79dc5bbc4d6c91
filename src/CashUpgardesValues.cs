/*
 * Holder for cash upgrade values: a total count and lists of types, type indexes, costs and
 * values.
 */
using System.Collections.Generic;

public class CashUpgardesValues
{
    public int n_totalUpgradeNo;
    public List<int> arr_upgrade_type = new List<int>();
    public List<int> arr_upgrade_type_index = new List<int>();
    public List<double> arr_upgrade_cost = new List<double>();
    public List<float> arr_upgrade_value = new List<float>();
}
