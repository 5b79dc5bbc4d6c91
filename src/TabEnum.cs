/// <summary>
/// Five tabs; the value indexes Tab_Handler's button and panel arrays.
/// </summary>
public enum TabEnum
{
    TAB_BUILDINGS = 0,
    TAB_MANAGERS,
    TAB_UPGRADES,
    TAB_ELEMENTS,
    TAB_SHOP
}
