/// <summary>
/// The most levels the money held buys, and their cost.
/// </summary>
public class BuildingUpgradeMaxData
{
    public double cost;
    public double levels;
}
