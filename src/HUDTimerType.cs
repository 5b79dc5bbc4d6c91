/// <summary>
/// Four HUD timer kinds, valued 0 to 3 in declared order.
/// </summary>
public enum HUDTimerType
{
    x4 = 0,
    x3,
    x10,
    x50
}
