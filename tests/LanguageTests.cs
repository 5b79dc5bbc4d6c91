/*
 * Tests localisation: choosing German reloads the scene with German texts, and the data files give
 * the same numbers under a comma-decimal culture.
 */
using System;
using System.Globalization;
using UnityEngine;
using Xunit;

public class LanguageTests
{
    [Fact]
    public void ChoosingGermanReloadsTheSceneInGerman()
    {
        TestGame.NewGame();
        Assert.Equal("Lvl 1", TestGame.Text("Canvas/tabB/Module0/txt_level"));
        string requested = null;
        // The hook records the requested scene name; it is cleared before the asserts, and
        // TestGame.Start then starts the scene.
        EngineHost.SceneLoadRequested = name => requested = name;
        Popup_Manager.instance.ShowPopup(PopupType.LANG);
        Program.Run(2);
        TestGame.Click("Popup_Lang/btn_lang_2");
        EngineHost.SceneLoadRequested = null;
        Assert.NotNull(requested);

        TestGame.Start();
        Assert.Equal("Stf. 1", TestGame.Text("Canvas/tabB/Module0/txt_level"));
        Assert.Equal("Kaufen", TestGame.Text("Canvas/tabB/Module1/txt_upgradeBtn"));
    }

    [Fact]
    public void DataFilesReadTheSameOnADeviceWithACommaDecimal()
    {
        CultureInfo device = CultureInfo.CurrentCulture;
        CultureInfo.CurrentCulture = new CultureInfo("de-DE");
        try
        {
            // The non-public constructor builds a fresh FileManager, so its files are parsed under
            // de-DE and must still give 2500 and 1.5.
            FileManager files = (FileManager)Activator.CreateInstance(typeof(FileManager), true);
            Assert.Equal(2500, files.GetCashUpgradeCost(0));
            Assert.Equal(1.5f, files.GetManagerStep(1));
        }
        finally
        {
            CultureInfo.CurrentCulture = device;
        }
    }
}
