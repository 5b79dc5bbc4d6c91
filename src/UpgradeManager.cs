/// <summary>
/// Brings old saves up to date once GameData is read; plain singleton like DataManager.
/// </summary>
public sealed class UpgradeManager
{
    static readonly UpgradeManager _instance = new UpgradeManager();

    public static UpgradeManager Instance => _instance;

    /// <summary>
    /// Saves from before the element counters kept n_totalElements: it is counted once from the
    /// element data.
    /// </summary>
    public void Init()
    {
        GameData game = DataManager.Instance.GetGameData();
        if (!game.b_legacyElementUpdate)
        {
            game.n_totalElements = 0;
            for (int i = 0; i < DataConsts.NO_ELEM; i++)
            {
                game.n_totalElements += DataManager.Instance.GetElementData(i).n_countElements;
            }
            game.b_legacyElementUpdate = true;
            DataManager.Instance.Save();
        }
    }
}
