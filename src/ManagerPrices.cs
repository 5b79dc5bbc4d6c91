using System.Collections.Generic;

/// <summary>
/// One building's manager price for each manager level.
/// </summary>
public class ManagerPrices
{
    public List<double> arr_prices = new List<double>();
}
