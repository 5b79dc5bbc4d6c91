/// <summary>
/// Element upgrade tiers; Elements_Handler reads only the Common tier.
/// </summary>
public enum ElementUpgradeType
{
    Common = 0,
    Rare,
    Epic
}
