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
}
