/// <summary>
/// The value is the type column of cashupgrades.csv.
/// </summary>
public enum CashUpgradeType
{
    BUILDING = 0,
    BOOST_DURATION,
    BOOST_COOLDOWN
}
