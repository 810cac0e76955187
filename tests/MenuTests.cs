/*
 * Checks the main menu and the scenes reached from it: the loading screen, the endless and park
 * selections, links, upgrades, sharing and the ads. Each test feeds command lines to the host
 * through Play's Do and Output, then reads scene objects, saved PlayerPrefs and static fields.
 * Play's constructor resets these before every test, so coins, unlocks and upgrade values start at
 * their defaults unless a test sets PlayerPrefs first. Scene changes through the loading screen
 * are followed by a run of about six seconds so the next scene is in place before anything is
 * checked.
 */
using UnityEngine;
using Xunit;

/// <summary>Main menu (scene 0), loading (2), park and endless selection (5, 4) and the ads.</summary>
public class MenuTests : Play
{
    [Fact]
    public void PanelsOpenAndClose()
    {
        // Each tuple pairs an opening click, a closing click and the panel both act on; ShopPanel
        // is reached twice, once through shopButton and once through ShopButton, and both use
        // ShopBack.
        foreach (var (open, back, panel) in new[] { ("play", "ModeBack", "Modepnel"), ("settingsbutton", "SettingsBack", "settingspanel"),
            ("shopButton", "ShopBack", "ShopPanel"), ("ShopButton", "ShopBack", "ShopPanel"), ("Upgrade", "UGback", "UpgradesPanel"), ("QuitButton", "QuitNo", "quitpanel") })
        {
            Do("click MainMenu." + open);
            // The button name is passed as the assertion message, so a failure names the entry
            // that broke.
            Assert.True(Shown(panel), open);
            Do("click MainMenu." + back);
            Assert.False(Shown(panel), back);
        }
        // Levelspanel is switched on directly rather than by a click; its back button must hide it
        // and also show Modepnel, while the pairs above only check hiding.
        Find("Levelspanel").SetActive(true);
        Do("click MainMenu.LevelsBack");
        Assert.False(Shown("Levelspanel"));
        Assert.True(Shown("Modepnel"));
    }

    [Fact]
    public void VolumeFollowsTheSlider()
    {
        // The slider value travels as the click's argument and ends up in AudioListener.volume.
        Do("click MainMenu.ChangeVolume 0.3");
        Assert.Equal(0.3f, AudioListener.volume);
        // Reloading scene 0 puts the volume back to 1, so the slider value does not survive a menu
        // load.
        Do("load 0");
        Assert.Equal(1f, AudioListener.volume);
    }

    [Fact]
    public void LevelListShowsGoalsAndUnlocks()
    {
        // On fresh prefs Level2 is locked: picking it shows its 20-coin goal but hides playButton,
        // while Level1 shows the button and sets MainMenu.levelNumber to 1.
        Do("click MainMenu.Level2");
        Assert.Contains("20 coins", Get<UnityEngine.UI.Text>("MainMenu.LevelText").text);
        Assert.False(Shown("playButton"));
        Do("click MainMenu.Level1");
        Assert.True(Shown("playButton"));
        Assert.Equal(1, MainMenu.levelNumber);

        // The unlock flag is read when scene 0 loads, hence the reload before lock2 and lock3 are
        // checked.
        PlayerPrefs.SetInt("Level2", 1);
        Do("load 0");
        Assert.False(Shown("lock2"));
        Assert.True(Shown("lock3"));
        // Six seconds covers the loading screen, which takes five seconds in
        // LoadingFillsForFiveSecondsThenOpensTheScene, and ends in scene 1 with levelNumber 2.
        Do("click MainMenu.Level2", "click MainMenu.FinalPlay", "run 6");
        Assert.Equal(1, Application.loadedLevel);
        Assert.Equal(2, MainMenu.levelNumber);
    }

    [Fact]
    public void EndlessRunLaysPipesAndNeverThePool()
    {
        // Endless mode reaches scene 4 within 0.1 s, so this path does not wait for the
        // five-second loading screen.
        Do("click MainMenu.EndlessMode", "run 0.1");
        Assert.Equal(4, Application.loadedLevel);
        // The extra 40 s is longer than the roughly 30 s after which level 1 lays its pool, so the
        // zero pool count below is not down to a short run.
        Do("click Endless_Selection.PlayButtonFunction", "run 6", "run 40");
        Assert.Equal(1, Application.loadedLevel);
        // Six touches on next lay pipes: two pipe1 and two pipe3 clones are among them, and no
        // pool.
        for (int i = 0; i < 6; i++) Do("touch next");
        Assert.Equal(2, Count("pipe1(Clone)"));
        Assert.Equal(2, Count("pipe3(Clone)"));
        Assert.Equal(0, Count("pool(Clone)"));
    }

    [Fact]
    public void LevelsModeOpensTheParkSelection()
    {
        // LevelsMode goes through loading to scene 5, where Characters 0 is the character on show.
        Do("click MainMenu.LevelsMode", "run 6");
        Assert.Equal(5, Application.loadedLevel);
        Assert.True(Shown("Characters 0"));
    }

    [Fact]
    public void LinksOpenAndQuitQuits()
    {
        // Output gathers the console text of all three clicks together, so each check below
        // matches its own OpenURL prefix whatever the order.
        string links = Output("click MainMenu.privacy", "click MainMenu.Rateus", "click MainMenu.MoreGames");
        Assert.Contains("OpenURL https://privacy.example/privacy-policy/", links);
        Assert.Contains("OpenURL https://play.google.com/store/apps/details?id=", links);
        Assert.Contains("OpenURL https://play.google.com/store/apps/dev?id=", links);
        Do("click MainMenu.quityes");
        Assert.True(Engine.quit);
    }

    [Fact]
    public void BannersShowAndHide()
    {
        // Both banners are reached through the GoogleMobileAdsManager singleton, and each one's
        // shown flag follows its own show and hide clicks.
        Do("click MainMenu.Show_LargeBannner", "click MainMenu.Show_SmallBannner");
        Assert.True(GoogleMobileAdsManager.Instance.LargeBannerView.shown);
        Assert.True(GoogleMobileAdsManager.Instance.SmallbannerView.shown);
        Do("click MainMenu.Hide_LargeBannner", "click MainMenu.Hide_SmallBannner");
        Assert.False(GoogleMobileAdsManager.Instance.LargeBannerView.shown);
        Assert.False(GoogleMobileAdsManager.Instance.SmallbannerView.shown);
    }

    [Fact]
    public void UpgradesSpendCoinsOnlyWhenThereAreEnough()
    {
        // Fresh prefs already hold a boost timer of 5.
        Assert.Equal(5f, PlayerPrefs.GetFloat("boosttimer"));
        PlayerPrefs.SetInt("totalcoins", 450);
        // 450 coins pay for all three upgrades and leave 50, so the three prices add up to 400;
        // boost rises from 5 to 7, magnet to 15 and health to 20.
        Do("click MainMenu.UpgradeBoost", "click MainMenu.UpgradeMagnet", "click MainMenu.UpgradeHealth");
        Assert.Equal(7f, PlayerPrefs.GetFloat("boosttimer"));
        Assert.Equal(15f, PlayerPrefs.GetFloat("magnettimer"));
        Assert.Equal(20f, PlayerPrefs.GetFloat("healthtimer"));
        Assert.Equal(50, Coins);
        // Reloading the menu keeps the saved boost timer at 7.
        Do("load 0");
        Assert.Equal(7f, PlayerPrefs.GetFloat("boosttimer"));
    }

    [Fact]
    public void ShareStartsTheShareSheet()
    {
        // The share click prints each call it makes on an Android ACTION_SEND intent: plain-text
        // type, a subject extra and a text extra, then startActivity.
        string shared = Output("click Share.shareText");
        Assert.Contains("startActivity setAction ACTION_SEND | setType text/plain | putExtra EXTRA_SUBJECT Water Park Slide Acventure | putExtra EXTRA_TEXT Try This", shared);
    }

    [Fact]
    public void LoadingFillsForFiveSecondsThenOpensTheScene()
    {
        // 2.52 s into the five-second load the fill is 2.52 / 5 = 0.504, inside 0.49 to 0.51, and
        // the text reads 51.
        string menu = Output("click MainMenu.LevelsMode", "run 2.52");
        Assert.Equal(2, Application.loadedLevel);
        Assert.InRange(Get<UnityEngine.UI.Image>("Loading.loadingimage").fillAmount, 0.49f, 0.51f);
        Assert.Equal("51", Get<UnityEngine.UI.Text>("Loading.loadingtext").text);
        // A further 2.6 s, 5.12 s in all, passes five seconds and opens scene 5; along this path a
        // medium rectangle banner is shown and no interstitial is.
        menu += Output("run 2.6");
        Assert.Equal(5, Application.loadedLevel);
        Assert.Contains("banner MediumRectangle shown", menu);
        Assert.DoesNotContain("InterstitialAd shown", menu);

        // Loading toward a level in scene 1 instead does print an interstitial.
        string play = Output("load 0", "click MainMenu.Level1", "click MainMenu.FinalPlay", "run 6");
        Assert.Equal(1, Application.loadedLevel);
        Assert.Contains("InterstitialAd shown", play);
    }

    [Fact]
    public void CharactersAreChosenBoughtAndPlayed()
    {
        // Previous from the starting character leaves selected at 1; Next then shows Characters 1
        // priced at 200 with its unlock button.
        Do("click MainMenu.LevelsMode", "run 6", "click Park_Selection.PreviousButtonfunction", "run 0.02");
        Assert.Equal(1, Park_Selection.selected);
        Do("click Park_Selection.NExtButtonFunction", "run 0.02");
        Assert.True(Shown("Characters 1"));
        Assert.False(Shown("Characters 0"));
        Assert.Equal("200", Get<UnityEngine.UI.Text>("Park_Selection.Character_Price").text);
        Assert.True(Shown("UnlockButton"));

        // Fresh prefs hold no coins, so unlocking opens NotEnoughMoney_Panel; with 250 coins the
        // 200 price is taken, leaving 50, and PlayButton appears.
        Do("click Park_Selection.UnlockButtonFunction");
        Assert.True(Shown("NotEnoughMoney_Panel"));
        Do("click Park_Selection.CoisnPanel_Disable");
        Assert.False(Shown("NotEnoughMoney_Panel"));
        PlayerPrefs.SetInt("totalcoins", 250);
        Do("click Park_Selection.UnlockButtonFunction", "run 0.02");
        Assert.Equal(50, Coins);
        Assert.True(Shown("PlayButton"));

        // Four Next clicks land on selected 4, whose play click leaves scene 5 loaded after 0.02
        // s.
        for (int i = 0; i < 4; i++) Do("click Park_Selection.NExtButtonFunction");
        Assert.Equal(4, Park_Selection.selected);
        Do("click Park_Selection.PlayButtonFunction", "run 0.02");
        Assert.Equal(5, Application.loadedLevel);
        Do("click Park_Selection.ShopOpenButton");
        Assert.True(Shown("Shop_Panel"));
        // Closing the shop and stepping back twice reaches a character whose play click opens
        // scene 3, saves character 2 and shows Character2.
        Do("click Park_Selection.ShopCloseButton", "click Park_Selection.PreviousButtonfunction", "click Park_Selection.PreviousButtonfunction");
        Assert.False(Shown("Shop_Panel"));
        Do("click Park_Selection.PlayButtonFunction", "run 0.04");
        Assert.Equal(3, Application.loadedLevel);
        Assert.Equal(2, PlayerPrefs.GetInt("character"));
        Assert.True(Shown("Character2"));
    }

    [Fact]
    public void BackReturnsToTheMenu()
    {
        // The back button returns to scene 0 within 0.02 s, with no loading screen in between.
        Do("click MainMenu.LevelsMode", "run 6", "click Park_Selection.BackButton", "run 0.02");
        Assert.Equal(0, Application.loadedLevel);
    }

    [Fact]
    public void RewardedVideoPaysWhereverItIsWatched()
    {
        // Each rewarded video adds 100 coins, whether it is watched from Endless_Selection,
        // Park_Selection or General_Script in the park.
        Do("click MainMenu.EndlessMode", "run 0.04", "click Endless_Selection.ShowRewardedVideo");
        Assert.Equal(100, Coins);
        Do("load 5", "click Park_Selection.ShowRewardedVideo");
        Assert.Equal(200, Coins);
        Do("click Park_Selection.PlayButtonFunction", "run 0.04", "click General_Script.ShowRewardedVideo");
        Assert.Equal(300, Coins);
    }

    [Fact]
    public void OneAdsManagerLoadsShowsAndReloads()
    {
        // Loading the menu twice with the loading scene in between must still leave exactly one
        // object carrying GoogleMobileAdsManager.
        Do("load 0", "load 2", "load 0");
        Assert.Single(Engine.objects, o => o.GetComponent<GoogleMobileAdsManager>() != null);
        GoogleMobileAdsManager ads = GoogleMobileAdsManager.Instance;
        // After each show, the interstitial or rewarded video is loaded again, so IsLoaded stays
        // true; Park_Selection.StaticAd shows through the same manager.
        Assert.True(ads.interstitial.IsLoaded());
        Assert.Contains("InterstitialAd shown", Output("click GoogleMobileAdsManager.ShowInterstitial"));
        Assert.True(ads.interstitial.IsLoaded());
        Assert.Contains("RewardBasedVideoAd shown", Output("click GoogleMobileAdsManager.ShowRewardBasedVideo"));
        Assert.True(ads.rewardBasedVideo.IsLoaded());
        Assert.Contains("InterstitialAd shown", Output("load 5", "click Park_Selection.StaticAd"));
        Assert.True(ads.interstitial.IsLoaded());
    }
}
