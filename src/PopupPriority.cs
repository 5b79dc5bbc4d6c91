/// <summary>
/// Three popup priority levels, LOW to HIGH, valued 0 to 2.
/// </summary>
public enum PopupPriority
{
    LOW = 0,
    MEDIUM,
    HIGH
}
