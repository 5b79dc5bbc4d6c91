/// <summary>
/// The value is the index Popup_Small and Upgrade_Handler use for a gold purchase.
/// </summary>
public enum GoldUpgradeType
{
    WARP_24H = 0,
    WARP_72H,
    IDLE_4X,
    PROFIT_3X,
    PROFIT_12X,
    PROFIT_31X,
    BOOST_COOLDOWN,
    BOOST_2H,
    PRESTIGE,
    BOOST_10X,
    BOOST_50X
}
