using System.Collections.Generic;

/// <summary>
/// Element pairs of one building from elemupgrades.csv: E1 and E2 side by side for each row.
/// </summary>
public class BuildingValues
{
    public List<int> arr_common_index = new List<int>();
    public List<int> arr_common_qty = new List<int>();
}
