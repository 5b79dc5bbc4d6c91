using System.Collections.Generic;

/// <summary>
/// Speed step and upgrade discount for each manager level.
/// </summary>
public class ManagerBonuses
{
    public List<float> arr_steps = new List<float>();
    public List<float> arr_discount = new List<float>();
}
