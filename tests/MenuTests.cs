/*
 * Drives the main menu and weapon screen through their buttons and checks what they leave behind:
 * preferences, the loaded scene, audio state, the score and lines written to the console by ad and
 * URL calls. Ads are observed only through these lines and the Advertisement fields set before a
 * call.
 */
using System.Reflection;
using UnityEngine;
using UnityEngine.Advertisements;
using UnityEngine.UI;
using Xunit;

public class MenuTests
{
    [Fact]
    public void MenuOpensWithBannerAtNormalTime()
    {
        // Opened by hand instead of with Game.Open so time can be frozen between the load and the
        // first frame; that frame restores normal time and asks for a top banner.
        Host.Reset();
        Scenes.Register();
        Host.LoadScene("MainMenu");
        Time.timeScale = 0;
        string log = Game.Log(() => Host.Step());
        Assert.Contains("AdsManager: AppLovin banner, top", log);
        Assert.Equal(1, Time.timeScale);
    }

    [Theory]
    [InlineData(0, true)]
    [InlineData(1, false)]
    public void PickingAMapStoresItAndOpensTheWeaponScreen(int adsRemoved, bool ad)
    {
        Game.Open("MainMenu");
        // Set after opening, so the flag is read when the map is picked: 0 shows an interstitial,
        // 1 skips it. Either way the map is saved and the weapon screen loads.
        PlayerPrefs.SetInt("AdsRemoved", adsRemoved);
        string log = Game.Log(() =>
        {
            Game.Find<MenuManager>().LoadScene("Desert");
            Host.Run(0.5f);
        });
        Assert.Equal("Desert", PlayerPrefs.GetString("scene"));
        Assert.Equal("Inventory", Host.scene);
        Assert.Equal(ad, log.Contains("AdsManager: interstitial, Unity Ads then AppLovin"));
    }

    [Theory]
    [InlineData("True", "True", true)]
    [InlineData("False", "True", false)]
    [InlineData("True", "False", false)]
    public void EscapeOpensTheQuitPromptAndMutesOnlyWhenSoundAndMusicAreOn(string sound, string music, bool muted)
    {
        Game.Open("MainMenu");
        var menu = Game.Find<MenuManager>();
        var source = Game.Find<MusicManager>().GetComponent<AudioSource>();
        PlayerPrefs.SetString("SoundOn", sound);
        PlayerPrefs.SetString("MusicOn", music);
        // Escape opens the quit prompt; the music is muted only when both preferences read "True".
        Host.keys.Add(KeyCode.Escape);
        Host.Step();
        Assert.True(menu.escape.activeSelf);
        Assert.False(menu.setting.activeSelf);
        Assert.Equal(muted, source.mute);

        // No unmutes the music and shows an interstitial; yes quits.
        string log = Game.Log(menu.No);
        Assert.False(source.mute);
        Assert.Contains("AdsManager: Unity Ads interstitial", log);
        Assert.Contains("Application.Quit", Game.Log(menu.yes));
    }

    [Fact]
    public void StoreLinksOpenFromMenuAndWeaponScreen()
    {
        Game.Open("MainMenu");
        var menu = Game.Find<MenuManager>();
        // The two scenes' logs are joined, so the checks prove all four links open but not which
        // button opens which.
        string log = Game.Log(() => { menu.MoreGames(); menu.Rateus(); });
        Game.Open("Inventory");
        var weapons = Game.Find<WeaponSwitch>();
        log += Game.Log(() => { weapons.MoreGames(); weapons.Rateus(); });
        Assert.Contains("OpenURL: https://play.google.com/store/apps/developer?id=Sample+Studio", log);
        Assert.Contains("OpenURL: https://play.google.com/store/apps/details?id=com.example.hunter.safari.africa.hunting", log);
        Assert.Contains("OpenURL: https://play.google.com/store/apps/developer?id=ZalvaTro+Games", log);
        Assert.Contains("OpenURL: https://play.google.com/store/apps/details?id=com.example.safari.hunting", log);
    }

    [Theory]
    [InlineData("MainMenu", true, ShowResult.Finished, 200)]
    [InlineData("MainMenu", true, ShowResult.Skipped, 0)]
    [InlineData("MainMenu", false, ShowResult.Finished, 0)]
    [InlineData("Inventory", true, ShowResult.Finished, 200)]
    [InlineData("Inventory", true, ShowResult.Failed, 0)]
    [InlineData("Inventory", false, ShowResult.Finished, 0)]
    public void RewardedVideoAddsTwoHundredOnlyWhenFinished(string scene, bool ready, ShowResult result, int gain)
    {
        Game.Open(scene);
        // The ad answers with these values: only a ready ad that finishes adds 200; an unready one
        // falls back to an AppLovin rewarded video that adds nothing here.
        Advertisement.ready = ready;
        Advertisement.result = result;
        string log = Game.Log(() =>
        {
            if (scene == "MainMenu")
                Game.Find<MenuManager>().ShowRewardedAd();
            else
                Game.Find<WeaponSwitch>().ShowRewardedAd();
        });
        Assert.Equal(gain, Game.Find<ScoreManager>().score);
        Assert.Equal(!ready, log.Contains("AdsManager: AppLovin rewarded video"));
    }

    [Fact]
    public void SoundAndMusicTogglesDriveIconsListenersAndMusic()
    {
        // SoundOn is set before the load so the menu starts with sound off; MusicOn is never set
        // here yet reads "True", so opening the menu writes it.
        Game.Open("MainMenu", () => PlayerPrefs.SetString("SoundOn", "False"));
        var music = Game.Find<MusicManager>();
        var source = music.GetComponent<AudioSource>();
        Assert.Equal("False", PlayerPrefs.GetString("SoundOn"));
        Assert.Equal("True", PlayerPrefs.GetString("MusicOn"));

        // Each toggle flips its preference; the next frame updates the icons, the audio listener
        // and the music.
        music.SoundOnOff();
        Host.Step();
        Assert.True(music.SoundOn.activeSelf && !music.SoundOff.activeSelf);
        Assert.True(Game.Find<AudioListener>().enabled);
        music.SoundOnOff();
        Host.Step();
        Assert.True(!music.SoundOn.activeSelf && music.SoundOff.activeSelf);
        Assert.False(Game.Find<AudioListener>().enabled);

        music.MusicOnOff();
        Host.Step();
        Assert.Equal("False", PlayerPrefs.GetString("MusicOn"));
        Assert.True(!music.MusicOn.activeSelf && music.MusicOff.activeSelf);
        Assert.False(source.isPlaying);
        music.MusicOnOff();
        Host.Step();
        Assert.True(source.isPlaying);
    }

    [Fact]
    public void DropdownAndLanguageAgreeBothWays()
    {
        // For each of the 11 indices, the language the dropdown picks, set before a fresh load,
        // brings the dropdown back to the same index, so these entries map one to one; index 10
        // ends on Filipino.
        for (int index = 0; index <= 10; index++)
        {
            Game.Open("MainMenu");
            Game.Find<Dropdown>().value = index;
            string language = I2.Loc.LocalizationManager.CurrentLanguage;
            Game.Open("MainMenu", () => I2.Loc.LocalizationManager.CurrentLanguage = language);
            Assert.Equal(index, Game.Find<Dropdown>().value);
        }
        Assert.Equal("Filipino", I2.Loc.LocalizationManager.CurrentLanguage);

        Game.Open("MainMenu");
        Game.Find<Dropdown>().value = 3;
        I2.Loc.LocalizationManager.CurrentLanguage = "German";
        // Start is non-public, so it is re-run through reflection; after the language changes to
        // German it still leaves the dropdown at 3.
        typeof(SelectLanguage).GetMethod("Start", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(Game.Find<SelectLanguage>(), null);
        Assert.Equal(3, Game.Find<Dropdown>().value);
    }

    [Fact]
    public void SwapePlaysThePanelsExitAndHidesIt()
    {
        Game.Open("MainMenu");
        var panel = GameObject.Find("MapsPanel");
        // Swape starts the exit clip with the panel still shown and hides it within 0.3 seconds.
        Game.Find<PanelSwitching>().Swape(panel);
        Host.Step();
        Assert.True(panel.GetComponent<Animation>().IsPlaying("exit"));
        Assert.True(panel.activeSelf);
        Host.Run(0.3f);
        Assert.False(panel.activeSelf);
    }

    [Fact]
    public void ScoreIsLoadedShownSavedAndSurvivesSceneChanges()
    {
        // The stored high score is read before the first frame and shown; a rewarded ad saves 300
        // + 200 = 500 at once. LoadScene goes to the weapon screen, where a second ad raises the
        // shown score to 700.
        Game.Open("MainMenu", () => PlayerPrefs.SetInt("HightScore", 300));
        Assert.Equal("300", Game.Find<ScoreManager>().scoreText.text);
        Game.Find<MenuManager>().ShowRewardedAd();
        Assert.Equal(500, PlayerPrefs.GetInt("HightScore"));

        Game.Find<MenuManager>().LoadScene("Jungle");
        Host.Run(0.5f);
        Game.Find<WeaponSwitch>().ShowRewardedAd();
        Host.Step();
        Assert.Equal("700", Game.Find<ScoreManager>().scoreText.text);
    }
}
