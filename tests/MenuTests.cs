/*
 * Covers the menu scenes: main menu, settings, mode selection and both level selection screens.
 * Each fact starts in the main menu that the HostTest constructor opens, with PlayerPrefs and the
 * static _Constants flags reset. It drives the host with newline-separated commands through Run,
 * then checks scene names, which named objects exist, saved preferences and the console lines
 * captured in output. Ad and store calls show up only as lines beginning "ad: " in that output.
 */
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class MenuTests : HostTest
{
    [Fact]
    public void MainMenuSavesFirstLaunchDefaultsAndShowsTheSplashOncePerRun()
    {
        // The first short wait lets the main menu start; on a first launch it writes the defaults:
        // sensitivity 0.2, and sound and fire mode both 1.
        Run("wait 0.1");
        Assert.True(PlayerPrefs.HasKey(_Constants.survivalModeHighestScore));
        Assert.Equal(0.2f, PlayerPrefs.GetFloat("Sensitivity"));
        Assert.Equal(1, PlayerPrefs.GetInt("Sound"));
        Assert.Equal(1, PlayerPrefs.GetInt("FireMode"));
        Assert.Contains("ad: init", output.ToString());
        Assert.True(Shown("Splash"));
        Run("wait 3");
        // The splash goes after three seconds, and reloading the main menu in the same run does
        // not bring it back.
        Assert.False(Shown("Splash"));
        Run("load MainMenu\nwait 0.1");
        Assert.False(Shown("Splash"));
    }

    [Fact]
    public void MainMenuKeepsSavedSettingsAndAppliesTheSavedSound()
    {
        // These are set before the first wait, so the main menu finds the keys already there: it
        // keeps 0.9 rather than the default and sets the volume to 0 from the saved sound.
        PlayerPrefs.SetInt("Sound", 0);
        PlayerPrefs.SetFloat("Sensitivity", 0.9f);
        Run("wait 0.1");
        Assert.Equal(0f, AudioListener.volume);
        Assert.Equal(0.9f, PlayerPrefs.GetFloat("Sensitivity"));
    }

    [Fact]
    public void MainMenuButtonsReachTheirHandlersThroughTheEvents()
    {
        // Escape opens the exit dialogue and No closes it; Yes, sent later from a freshly loaded
        // main menu, sets Engine.quit.
        Run("wait 0.1\nsend Buttons RateUs\nsend Buttons MoreApps\nkey Escape\nwait 0.02");
        Assert.Equal(1, PlayerPrefs.GetInt(_Constants.RateGame));
        Assert.True(Shown("ExitDialogue"));
        Run("send Buttons No\nsend MainMenu Setting");
        Assert.False(Shown("ExitDialogue"));
        Assert.True(Shown("SettingDialogue"));
        foreach (var ad in new[] { "store rating page", "more apps page", "applovin" }) Assert.Contains("ad: " + ad, output.ToString());
        Run("send Buttons Play\nwait 0.02");
        Assert.Equal("GunSelection", Engine.scene);
        Run("load MainMenu\nwait 0.02\nsend Buttons Yes");
        Assert.True(Engine.quit);
    }

    [Fact]
    public void SettingsRestoreAndSaveSoundFireModeAndSensitivity()
    {
        Run("wait 0.1");
        PlayerPrefs.SetInt("Sound", 0);
        PlayerPrefs.SetInt("FireMode", 0);
        PlayerPrefs.SetFloat("Sensitivity", 0.5f);
        // The dialogue reads the saved values when it opens: sound 0 shows SoundOn, fire mode 0
        // shows AutoFire, and the slider starts at 0.5.
        Run("send MainMenu Setting\nwait 0.02");
        Assert.True(Shown("SoundOn") && !Shown("SoundOff") && Shown("AutoFire") && !Shown("ManualFire"));
        Assert.Equal(0.5f, Get<Slider>("Sensitivity").value);
        // The slider value is set first so that OnchangeSensitivity saves 0.8; setting 1 flips
        // both toggles, stores 1 and leaves the volume at 1.
        Run("send SettingDialogue SoundsSetting 1\nsend SettingDialogue FireModeSetting 1\nsend Sensitivity set_value 0.8\nsend SettingDialogue OnchangeSensitivity");
        Assert.True(!Shown("SoundOn") && Shown("SoundOff") && !Shown("AutoFire") && Shown("ManualFire"));
        Assert.Equal(1f, AudioListener.volume);
        Assert.Equal(1, PlayerPrefs.GetInt("Sound"));
        Assert.Equal(1, PlayerPrefs.GetInt("FireMode"));
        Assert.Equal(0.8f, PlayerPrefs.GetFloat("Sensitivity"));
        // a setting other than 0 and 1 changes nothing
        Run("send SettingDialogue SoundsSetting 2\nsend SettingDialogue FireModeSetting 2");
        Assert.True(Shown("SoundOff") && Shown("ManualFire"));
        Assert.Equal(1, PlayerPrefs.GetInt("Sound"));
        Run("send SettingDialogue CloseSetting");
        Assert.False(Shown("SettingDialogue"));
    }

    [Fact]
    public void ModeSelectionRoutesEachButtonAndSetsTheModeFlags()
    {
        PlayerPrefs.SetInt(_Constants.survivalModeHighestScore, 42);
        _Constants.survivalMode = true;
        // Entering mode selection clears survivalMode, shows an interstitial and puts the saved
        // survival high score into BestScore.
        Run("load ModeSelection\nwait 0.02");
        Assert.False(_Constants.survivalMode);
        Assert.Contains("ad: interstitial", output.ToString());
        Assert.Equal("High Score : 42", Get<Text>("BestScore").text);
        // survival leaves the mode as it was
        foreach (var (button, scene, mode, survival) in new[] { ("Challenge", "ChallengeLevelSelection", 1, false),
            ("Survival", "SurvivalMode", 1, true), ("Classic", "ClassicLevelSelection", 0, false), ("Back", "GunSelection", 1, false) })
        {
            // The rows run in order, and ModeSelected carries over between them: Survival keeps
            // the 1 that Challenge set, and Back expects 1 right after Classic set 0.
            Run("load ModeSelection\nwait 0.02\nsend ModeSelection ModeSelect " + button + "\nwait 0.02");
            Assert.Equal(scene, Engine.scene);
            Assert.Equal(mode, _Constants.ModeSelected);
            Assert.Equal(survival, _Constants.survivalMode);
        }
    }

    [Fact]
    public void LevelSelectionUnlocksLevelOneOnFirstVisitAndPlaysThePickedLevel()
    {
        _Constants.ModeSelected = 1;
        PlayerPrefs.SetInt("Sound", 0);
        Time.timeScale = 0f;
        // The screen starts with timeScale 0 and sound 0, so it must restore time to 1 and apply
        // the saved volume; a first visit saves 1 as the last unlocked level, so only Lock1 is
        // hidden.
        Run("load ChallengeLevelSelection\nwait 0.02");
        Assert.Equal(1f, Time.timeScale);
        Assert.Equal(0f, AudioListener.volume);
        Assert.Equal(1, PlayerPrefs.GetInt(_Constants.LastLevelUnLock));
        Assert.Equal(1, PlayerPrefs.GetInt("Level0"));
        Assert.True(!Shown("Lock1") && Shown("Lock2") && Shown("Hover1"));
        Run("send LevelSelection LevelSelected 3");
        Assert.Equal(3, _Constants.level);
        Assert.True(Shown("Hover3") && !Shown("Hover1"));
        // Loading shows at once, but the scene is still the selection screen at 2.4 seconds and
        // has become GamePlay by 2.6.
        Run("send LevelSelection Play\nwait 2.4");
        Assert.True(Shown("Loading"));
        Assert.Equal("ChallengeLevelSelection", Engine.scene);
        Run("wait 0.2");
        Assert.Equal("GamePlay", Engine.scene);
    }

    [Fact]
    public void ClassicLevelSelectionHidesTheLocksUpToItsLastUnlockAndGoesBack()
    {
        PlayerPrefs.SetInt(_Constants.LastLevelUnlockClassicMode, 4);
        _Constants.level = 2;
        // With the classic key at 4, locks 1 to 4 are hidden and the hover sits on the current
        // level 2; the challenge key is never written.
        Run("load ClassicLevelSelection\nwait 0.02");
        Assert.True(!Shown("Lock4") && Shown("Lock5") && Shown("Hover2"));
        Assert.False(PlayerPrefs.HasKey(_Constants.LastLevelUnLock));
        Run("send LevelSelection Back\nwait 0.02");
        Assert.Equal("ModeSelection", Engine.scene);
    }

    [Fact]
    public void ARewardedVideoUnlocksALevelOnlyWhenOneIsAvailable()
    {
        // Without a rewarded video, index 2 writes no Level2 key and Overlay3 stays; once one is
        // available, Level2 becomes 1 and the overlay hides.
        Run("load ClassicLevelSelection\nwait 0.02\nsend LevelSelection WatchVideoToUnlock 2");
        Assert.False(PlayerPrefs.HasKey("Level2"));
        Assert.True(Shown("Overlay3"));
        AdsManager.instance.rewardedVideoAvailable = true;
        Run("send LevelSelection WatchVideoToUnlock 2");
        Assert.Equal(1, PlayerPrefs.GetInt("Level2"));
        Assert.False(Shown("Overlay3"));
        Assert.Contains("ad: rewarded video", output.ToString());
    }
}
