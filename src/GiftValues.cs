using System.Collections.Generic;

/// <summary>
/// The gift table from gift.csv, one entry per row in each list.
/// </summary>
public class GiftValues
{
    public List<int> arr_gift_type = new List<int>();
    public List<int> arr_gift_amount = new List<int>();
    public List<int> arr_gift_hasVideoAd = new List<int>();
    public List<int> arr_gift_chance = new List<int>();
    public List<int> arr_gift_duration = new List<int>();
}
