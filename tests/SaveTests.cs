/*
 * Checks that a fresh save reads its default gold, unlocks and version numbers. It also checks
 * that a money value written by Save comes back after Init and Read.
 */
using Xunit;

public class SaveTests
{
    [Fact]
    public void SavedValueComesBackAndAFreshStoreGetsTheDefaults()
    {
        TestGame.NewSave();
        DataManager.Instance.Init();
        DataManager.Instance.Read();
        GameData data = DataManager.Instance.GetGameData();
        Assert.Equal(50, data.n_totalGold);
        Assert.True(DataManager.Instance.GetBuildingData(BuildingType.MODULE_CAPSTONE).b_isUnlocked);
        Assert.False(DataManager.Instance.GetBuildingData(BuildingType.MODULE_VAH).b_isUnlocked);
        Assert.Equal(11, data.SAVE_VERSION);
        Assert.Equal(4, DataManager.Instance.GetConfigData().CONFIG_VERSION);
        Assert.Equal(5, data.BOOST_SAVE_VERSION);

        data.f_totalMoney = 1234.5;
        DataManager.Instance.Save();
        // Calling Init and Read again, as at the start, makes the 1234.5 come from the saved store
        // rather than from the object just changed.
        DataManager.Instance.Init();
        DataManager.Instance.Read();
        Assert.Equal(1234.5, DataManager.Instance.GetGameData().f_totalMoney);
    }
}
