/// <summary>
/// Boost kinds; the value indexes Boost_Handler's boosts and saved boost slots.
/// </summary>
public enum BoostType
{
    BOOST_X4 = 0,
    BOOST_X3,
    BOOST_VIDEO,
    BOOST_GOLD_2H,
    BOOST_GOLD_10X,
    BOOST_GOLD_50X
}
