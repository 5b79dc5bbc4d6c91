/*
 * Tests the settings popup, the back key, language choice, the news and download popups, and the
 * popup queue, each on a new game. OpenSettings clicks the settings button and runs a frame so the
 * popup is on screen before its buttons are clicked. Shown checks activeInHierarchy, so a popup
 * under an inactive parent counts as hidden. Some results have nothing on screen, such as
 * social-service calls and opened URLs. Those tests read the text a click prints through
 * TestGame.Output, or the last entry of Application.OpenedUrls.
 */
using System;
using UnityEngine;
using Xunit;

public class SettingsPopupTests
{
    static bool Shown(string path) => Program.Find(path).activeInHierarchy;

    static void OpenSettings()
    {
        TestGame.Click("GameManager/btn_settings");
        // One frame lets the popup show; TestGame.Click refuses a button that is not active.
        Program.Run(1);
    }

    [Fact]
    public void SettingsShowTheStatsAndTheTogglesApplyAndSurviveARestart()
    {
        TestGame.NewGame();
        // Set before opening, so the popup reads 3 when it fills in its stats.
        TestGame.Data.n_noPrestige = 3;
        OpenSettings();
        Assert.Equal("3", TestGame.Text("Settings_Handler/txt_prestige"));
        Assert.Equal("1", TestGame.Text("Settings_Handler/txt_mission"));

        // Each toggle is pressed once, which turns music, sound and notifications off.
        TestGame.Click("Settings_Handler/musicBtn");
        TestGame.Click("Settings_Handler/soundBtn");
        TestGame.Click("Settings_Handler/notifBtn");
        Assert.False(SoundManager.instance.musicSource.playing);
        // With sound off, pressing a button must not play an effect.
        TestGame.Click("Settings_Handler/achievBtn");
        Assert.False(SoundManager.instance.sfxSource.isPlaying);

        // After a restart each toggle must still show onoffStates[1], the sprite it showed after
        // the single press turned it off.
        TestGame.Restart();
        OpenSettings();
        Settings_Handler settings = Settings_Handler.instance;
        Assert.Same(settings.onoffStates[1], settings.musicBtn.image.sprite);
        Assert.Same(settings.onoffStates[1], settings.soundBtn.image.sprite);
        Assert.Same(settings.onoffStates[1], settings.notifBtn.image.sprite);
        Assert.False(SoundManager.instance.musicSource.playing);
    }

    [Fact]
    public void PlayButtonSignsOutAndInAndTheLeaderboardGetsTheScoreFirst()
    {
        TestGame.NewGame();
        OpenSettings();
        // A new game starts signed in, so the first press signs out and the label then offers
        // signing in.
        TestGame.Click("Settings_Handler/playBtn");
        Assert.False(Social.localUser.authenticated);
        Assert.Equal(LocalizationManager.instance.GetText(TextKeys.txt_settings_play_in), TestGame.Text("Settings_Handler/playBtn/Text"));
        TestGame.Click("Settings_Handler/playBtn");
        Assert.True(Social.localUser.authenticated);
        Assert.Equal(LocalizationManager.instance.GetText(TextKeys.txt_settings_play_out), TestGame.Text("Settings_Handler/playBtn/Text"));

        string printed = TestGame.Output(() => TestGame.Click("Settings_Handler/leaderboardBtn"));
        // The range from 0 to the index of the leaderboard line requires that ReportScore was
        // printed and that it came before ShowLeaderboardUI.
        Assert.InRange(printed.IndexOf("[Social] ReportScore"), 0, printed.IndexOf("[Social] ShowLeaderboardUI"));
        Assert.Contains("[Social] ShowAchievementsUI", TestGame.Output(() => TestGame.Click("Settings_Handler/achievBtn")));
    }

    [Fact]
    public void RateFeedbackAndPrivacyOpenTheirAddresses()
    {
        TestGame.NewGame();
        GameManager.instance.SetPlayFabId("P1");
        OpenSettings();
        TestGame.Click("Settings_Handler/rateBtn");
        Program.Run(1);
        TestGame.Click("Popup_Small/prefabText(Clone)/btn_Yes");
        Assert.True(TestGame.Data.b_gameRated);
        Assert.StartsWith("market://details?id=", Application.OpenedUrls[^1]);

        TestGame.Click("Settings_Handler/feedbackBtn");
        // The mail body is the escaped text of the PlayFab ID label, which the next assertion
        // shows holds the ID set above.
        Assert.Equal("mailto:" + LocalizationManager.instance.GetText(TextKeys.txt_feedback_email) + "?subject="
            + Uri.EscapeDataString(LocalizationManager.instance.GetText(TextKeys.txt_feedback_subject)) + "&body="
            + Uri.EscapeDataString(GameManager.instance.txt_playFabID.text), Application.OpenedUrls[^1]);
        Assert.Contains("P1", GameManager.instance.txt_playFabID.text);
        TestGame.Click("Settings_Handler/privacyBtn");
        Assert.EndsWith("/privacy-policy/", Application.OpenedUrls[^1]);
    }

    [Fact]
    public void BackKeyClosesTheTopPopupThenAsksToExit()
    {
        TestGame.NewGame();
        OpenSettings();
        // The first back press closes the top popup, here the settings.
        Program.Command("key escape");
        Assert.False(Shown("Settings_Handler"));

        // With nothing open, the second back press asks to exit, and Yes prints the moveTaskToBack
        // call.
        Program.Command("key escape");
        Program.Run(1);
        Assert.Equal(LocalizationManager.instance.GetText(TextKeys.txt_smallpop_exit_content), TestGame.Text("Popup_Small/prefabText(Clone)/txt_content"));
        Assert.Contains("moveTaskToBack(True)", TestGame.Output(() => TestGame.Click("Popup_Small/prefabText(Clone)/btn_Yes")));
    }

    [Fact]
    public void ChoosingALanguageSavesItAndLoadsTheSceneAgain()
    {
        TestGame.NewGame();
        string requested = null;
        // The hook records the requested scene name and is cleared after the click so it does not
        // stay set.
        EngineHost.SceneLoadRequested = name => requested = name;
        Popup_Manager.instance.ShowPopup(PopupType.LANG);
        Program.Run(2);
        TestGame.Click("Popup_Lang/btn_lang_1");
        EngineHost.SceneLoadRequested = null;
        Assert.NotNull(requested);

        // Starting again must read back the saved language index and the custom-language flag.
        TestGame.Start();
        Assert.Equal(1, TestGame.Data.n_userLangIndex);
        Assert.True(TestGame.Data.b_userCustomLang);
    }

    [Fact]
    public void NewsAndDownloadShowTwoSecondsLaterButNotOnTheFirstLaunch()
    {
        TestGame.NewGame();
        // On the first launch a news text is never shown, even after many frames.
        GameManager.instance.SetNewsPopup("First");
        Program.Run(70);
        Assert.False(Shown("Popup_News"));

        TestGame.Restart();
        GameManager.instance.SetNewsPopup("Hello");
        GameManager.instance.SetDownPopup(12);
        // 55 frames are not yet enough; 15 more show both the news and the download popup.
        Program.Run(55);
        Assert.False(Shown("Popup_News"));
        Program.Run(15);
        Assert.Equal("Hello", TestGame.Text("Popup_News/txt_news"));
        Assert.Contains("12", TestGame.Text("Popup_Download/txt_content"));

        GameManager.instance.SetPlayFabId("ABC");
        Assert.StartsWith("PlayFab ID: ABC / V: ", TestGame.Text("GameManager/txt_playFabID"));
    }

    [Fact]
    public void PopupQueueLowWaitsMediumGoesOverLowHighGoesOnTop()
    {
        TestGame.NewGame();
        Popup_Manager popups = Popup_Manager.instance;
        // The default priority is low: the second low popup waits until the first closes.
        popups.ShowPopup(PopupType.NEWS);
        popups.ShowPopup(PopupType.HELP);
        Program.Run(3);
        Assert.True(Shown("Popup_News"));
        Assert.False(Shown("Popup_Help"));

        // Medium popups go over the low one, but the second medium waits behind the first.
        popups.ShowPopup(PopupType.DOWNLOAD, PopupPriority.MEDIUM);
        popups.ShowPopup(PopupType.SETTINGS, PopupPriority.MEDIUM);
        Program.Run(3);
        Assert.True(Shown("Popup_Download"));
        Assert.False(Shown("Settings_Handler"));

        // A high popup shows at once, on top of everything.
        popups.ShowPopup(PopupType.LANG, PopupPriority.HIGH);
        Program.Run(1);
        Assert.True(Shown("Popup_Lang"));

        // Three closes remove Lang, Download and News. The queued Settings then shows, then Help,
        // and once nothing is left ClosePopup returns false.
        Assert.True(popups.ClosePopup());
        Assert.True(popups.ClosePopup());
        Assert.True(popups.ClosePopup());
        Program.Run(2);
        Assert.True(Shown("Settings_Handler"));
        Assert.True(popups.ClosePopup());
        Program.Run(2);
        Assert.True(Shown("Popup_Help"));
        Assert.True(popups.ClosePopup());
        Assert.False(popups.ClosePopup());

        // a high popup already stacked moves to the top; the one it passes stays under it
        foreach (PopupType type in new[] { PopupType.SETTINGS, PopupType.LANG, PopupType.SETTINGS })
        {
            popups.ShowPopup(type, PopupPriority.HIGH);
            Program.Run(1);
        }
        // This close removes Settings and uncovers Lang; the Settings shown twice leaves one
        // entry, since the third close finds nothing.
        Assert.True(popups.ClosePopup());
        Program.Run(1);
        Assert.True(Shown("Popup_Lang"));
        Assert.True(popups.ClosePopup());
        Assert.False(Shown("Popup_Lang"));
        Assert.False(popups.ClosePopup());
    }
}
