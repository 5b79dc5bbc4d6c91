/// <summary>
/// The value indexes SoundManager.sfxList.
/// </summary>
public enum SFX
{
    CLICK = 0,
    UPGRADE_MONEY,
    ASTEROID
}
