/*
 * Checks the slide run in scene 1: forward motion and the distance counter, steering, pipe laying,
 * pickups and their spawn timing, obstacles and failing, level goals and the finish, the pause
 * controls and the visual followers. Most tests load scene 1 directly, so MainMenu.levelNumber is
 * still the 0 Play's reset leaves. Tests read, and sometimes set, the statics of PlayerController,
 * PlayerControllers, Coin, Shield, General and InstantiationScript so they can reach thresholds
 * without long runs. A touch step on a named object causes its pickup or hit, as the coin, health
 * and failure checks show.
 */
using System.Linq;
using UnityEngine;
using Xunit;

/// <summary>The slide run (scene 1), entered by `load 1` or from the menu's level list.</summary>
public class RunTests : Play
{
    /// <summary>
    /// Looked up on each read, since several tests reload scene 1.
    /// </summary>
    static GameObject Rider => Find("Rider");

    [Fact]
    public void RideMovesCountsAndSteers()
    {
        // One second of running gives a distance of about 1 while the rider covers about 25 to
        // 26.5 units of z; the label shows two decimals.
        Do("load 1", "run 1");
        Assert.InRange(PlayerController.distance, 0.99f, 1.05f);
        Assert.InRange(Rider.transform.position.z, 25f, 26.5f);
        Assert.Equal("1.02", Get<UnityEngine.UI.Text>("General.Distance").text);
        Do("touch coins", "run 0.02");
        Assert.Equal("1", Get<UnityEngine.UI.Text>("General.Coins").text);

        // A tilt of 0.5 held for 0.2 s turns myRotation.z to 30; after 2 s level, 0.04 s of A
        // gives -18, and 0.2 s of D gives 30 again.
        Do("tilt 0.5", "run 0.2");
        Assert.Equal(30f, Rider.GetComponent<PlayerControllers>().myRotation.z);
        Do("tilt 0", "run 2", "hold A", "run 0.04");
        Assert.Equal(-18f, Rider.GetComponent<PlayerControllers>().myRotation.z, 2);
        Do("release A", "hold D", "run 0.2");
        Assert.Equal(30f, Rider.GetComponent<PlayerControllers>().myRotation.z);
        Do("release D");
    }

    [Fact]
    public void NextLaysPipesInTurnAndPreviousRemovesThePieceBehind()
    {
        Do("load 1");
        GameObject start = Find("start");
        // The first pipe1 clone is placed at the z of start's child at index 10.
        Do("touch next");
        GameObject pipe1 = Find("pipe1(Clone)");
        Assert.Equal(start.transform.GetChild(10).position.z, pipe1.transform.position.z);
        // Four touches on next produce counts of 2, 1 and 1 for pipe1, pipe2 and pipe3.
        Do("touch next", "touch next", "touch next");
        Assert.Equal(new[] { 2, 1, 1 }, new[] { "pipe1(Clone)", "pipe2(Clone)", "pipe3(Clone)" }.Select(Count));
        // Previous removes the pipe3 clone but leaves start in place.
        Do("touch previous", "run 0.02");
        Assert.Null(Find("pipe3(Clone)"));
        Assert.NotNull(Find("start"));
    }

    [Fact]
    public void SpawnsCoinsMagnetsBoostsAndHealth()
    {
        // Five seconds of running spawn four coins; by 15 s there are two magnets.
        Do("load 1", "run 5");
        Assert.Equal(4, Count("coins(Clone)"));
        Do("touch coins");
        Assert.Equal(1, PlayerController.coins);
        Do("run 10");
        Assert.Equal(2, Count("magnet1(Clone)"));
        // Four barrier hits followed by 15 s more give two flash pickups and one dil; another 15 s
        // adds a second dil.
        Do("touch barrier", "touch barrier", "touch barrier", "touch barrier", "run 15");
        Assert.Equal(2, Count("flash(Clone)"));
        Assert.Equal(1, Count("dil(Clone)"));
        Do("run 15");
        Assert.Equal(2, Count("dil(Clone)"));
    }

    [Fact]
    public void CoinsMagnetAndDistanceBonus()
    {
        Do("load 1", "touch coins");
        Assert.Equal(1, PlayerController.coins);
        Assert.True(GameObject.FindGameObjectWithTag("coinsound").GetComponent<AudioSource>().isPlaying);
        Assert.NotNull(Find("effect(Clone)"));

        // With several coins about, the magnet still lasts its 10 s.
        Do("run 5", "touch magnet1");
        // A magnet pickup sets a 10 s timer: the magnet is still on at 9.9 s and off at 10.1 s.
        Assert.True(Coin.magnet);
        Assert.Equal(10f, Coin.magnettimer);
        Do("run 9.9");
        Assert.True(Coin.magnet);
        Do("run 0.2");
        Assert.False(Coin.magnet);

        // Crossing 50 distance pays a bonus of 10 to 19 coins; staying at 52 pays nothing more,
        // and crossing 100 pays the same amount again, so the coin count reaches 1 + 2 × bonus.
        PlayerController.distance = 50.5f;
        Do("run 0.04");
        int bonus = PlayerController.coins - 1;
        Assert.InRange(bonus, 10, 19);
        PlayerController.distance = 52;
        Do("run 0.04");
        Assert.Equal(1 + bonus, PlayerController.coins);
        PlayerController.distance = 100.5f;
        Do("run 0.04");
        Assert.Equal(1 + 2 * bonus, PlayerController.coins);
    }

    [Fact]
    public void MagnetPullsNearCoinsIn()
    {
        // Find returns the newest coin clone, and within 0.4 s of the magnet it is under 1 unit
        // from the rider.
        Do("load 1", "touch magnet1", "run 0.4");
        GameObject coin = Find("coins(Clone)");
        Assert.True(Vector3.Distance(coin.transform.position, Rider.transform.position) < 1);
    }

    [Fact]
    public void BoostFivefoldDistanceForItsTime()
    {
        // A flash pickup multiplies distance by five: 1 s gives about 5 instead of about 1. By 5.5
        // s boosting has ended and BoostPanel is hidden.
        Do("load 1", "touch flash", "run 1");
        Assert.InRange(PlayerController.distance, 5f, 5.2f);
        Assert.True(Shown("BoostPanel"));
        Do("run 4.5");
        Assert.False(PlayerController.boosting);
        Assert.False(Shown("BoostPanel"));
    }

    [Fact]
    public void ShieldTurnsObstaclesOffForThreeSeconds()
    {
        // While the shield is on, touching barrier throws InvalidOperationException; 3 s later the
        // shield is off and a single hit leaves health at 90.
        Do("load 1", "touch Shield", "run 0.1");
        Assert.Throws<System.InvalidOperationException>(() => Do("touch barrier"));
        Do("run 3");
        Assert.False(Shield.active);
        Do("touch barrier");
        Assert.Equal(90f, PlayerController.health);
    }

    [Fact]
    public void BarrierHurtsAndSlowsHealthHealsAndFails()
    {
        // A hit plays hitsound, drops speed to 0.1 and takes health to 90; half a second later the
        // speed is back to 0.5.
        Do("load 1", "touch barrier", "run 0.1");
        Assert.True(Find("hitsound").GetComponent<AudioSource>().isPlaying);
        Assert.Equal(0.1f, PlayerControllers.speed);
        Assert.Equal(90f, PlayerController.health);
        Do("run 0.5");
        Assert.Equal(0.5f, PlayerControllers.speed);
        // Two more hits, 90 to 70 at 10 each, then a dil brings health back to 90.
        Do("touch barrier", "touch barrier", "touch dil");
        Assert.Equal(90f, PlayerController.health);

        // Nine hits from 90 use up all the health, and the run fails with FailedPanel shown.
        for (int i = 0; i < 9; i++) Do("touch barrier");
        Do("run 0.1");
        Assert.True(General.failed);
        Assert.True(Shown("FailedPanel"));
    }

    [Fact]
    public void HazardFailsTheRunOnce()
    {
        // The hazard fails the run at once: time stops, the coin taken is saved to the total, and
        // exactly one Unity Ads line is printed. Leaving afterwards does not save that coin a
        // second time.
        string output = Output("load 1", "touch coins", "touch duzz", "run 1");
        Assert.True(Shown("FailedPanel"));
        Assert.Equal(0f, Time.timeScale);
        Assert.Equal(1, Coins);
        Assert.Single(output.Split('\n'), l => l.StartsWith("Unity Ads video shown"));
        Do("click General.MainMenuButton", "run 6");
        Assert.Equal(1, Coins);
    }

    [Theory]
    [InlineData(1)]
    [InlineData(2)]
    [InlineData(3)]
    public void LevelGoalLaysThePoolAndTheFinishCompletesIt(int level)
    {
        // Levels above 1 must be unlocked first, or playButton stays hidden.
        if (level > 1) PlayerPrefs.SetInt("Level" + level, 1);
        Do("load 0", "click MainMenu.Level" + level, "click MainMenu.FinalPlay", "run 6", "run 1");
        Assert.Equal(1, Application.loadedLevel);
        Do("touch next");
        Assert.Equal(0, Count("pool(Clone)"));

        // Each goal is met just before its threshold: about 30 s of running for level 1, the 20th
        // coin for level 2, and 100 distance for level 3. The pool is laid on the next touch of
        // next.
        if (level == 1) Do("run 29.5");
        if (level == 2) { PlayerController.coins = 19; Do("touch coins"); }
        if (level == 3) PlayerController.distance = 99.99f;
        Do("run 0.04", "touch next");
        Assert.Equal(1, Count("pool(Clone)"));

        // Placing the rider 10 units before endpoint sets timeScale to 0.3 and switches maincamera
        // off.
        Rider.transform.position = Find("endpoint").transform.position - new Vector3(0, 0, 10);
        Do("run 0.2");
        Assert.Equal(0.3f, Time.timeScale);
        Assert.False(Shown("maincamera"));

        // Four seconds after finishing, the next level's unlock flag is saved and CompletePanel is
        // shown; NextButton returns to the menu with Levelspanel open and that level playable.
        Do("touch finish", "run 4");
        Assert.Equal(1, PlayerPrefs.GetInt("Level" + (level + 1)));
        Assert.True(Shown("CompletePanel"));
        Do("click General.NextButton", "run 6");
        Assert.Equal(0, Application.loadedLevel);
        Assert.True(Shown("Levelspanel"));
        Do("click MainMenu.Level" + (level + 1));
        Assert.True(Shown("playButton"));
    }

    [Fact]
    public void TimeLevelsAreOneFourSevenTenThirteen()
    {
        Do("load 1");
        foreach (int level in new[] { 5, 7 })
        {
            MainMenu.levelNumber = level;
            // Timers and the pool flag are reset by hand for each level, so the only thing that
            // differs between the passes is levelNumber. Of 5 and 7, only 7 lays the pool once its
            // one-second goal has passed.
            InstantiationScript.leveltimer = 0;
            General.timertocomplete = 1;
            InstantiationScript.instantiatepool = false;
            PlayerController.coins = 0;
            Do("run 1.1");
            Assert.Equal(level == 7, InstantiationScript.instantiatepool);
        }
    }

    [Fact]
    public void PauseResumeRestartAndLeave()
    {
        // Pausing sets both timeScale and the rider's speed to 0.
        Do("load 1", "click General.PauseButton");
        Assert.True(Shown("Pausepanel"));
        Assert.Equal(0f, Time.timeScale);
        Assert.Equal(0f, PlayerControllers.speed);
        Do("click General.ResumeButtom");
        Assert.False(Shown("Pausepanel"));
        Assert.Equal(1f, Time.timeScale);
        // QuitMenuNo shows Pausepanel again.
        Do("click General.QuitMenuNo");
        Assert.True(Shown("Pausepanel"));

        // Restarting saves the coin picked up to the total and resets distance to near 0; leaving
        // through the menu button saves the next coin too.
        Do("touch coins", "run 2", "click General.RestartButton", "run 0.04");
        Assert.Equal(1, Coins);
        Assert.InRange(PlayerController.distance, 0, 0.05f);
        Do("touch coins", "click General.MainMenuButton", "run 6");
        Assert.Equal(2, Coins);
        Assert.Equal(0, Application.loadedLevel);
        Do("load 1", "click General.QuitMenuYes");
        Assert.True(Engine.quit);
    }

    [Fact]
    public void LooksFollowTheSaveAndTurn()
    {
        // A saved character of 2 shows Characters 1, and a saved ride of 3 shows Rides 2.
        PlayerPrefs.SetInt("character", 2);
        PlayerPrefs.SetInt("ride", 3);
        Do("load 1");
        Assert.True(Shown("Characters 1"));
        Assert.True(Shown("Rides 2"));
        // After one second Water sits 20 units below the rider at the same z, pointMover is at z
        // -15.3 (0.3 × 51), and the scroll texture offset is 5.1.
        Do("run 1");
        Assert.Equal(Rider.transform.position.y - 20, Find("Water").transform.position.y);
        Assert.Equal(Rider.transform.position.z, Find("Water").transform.position.z);
        Assert.Equal(-0.3f * 51, -Find("pointMover").transform.position.z, 2);
        Assert.Equal(5.1f, Find("Scroll_Mapping").GetComponent<Renderer>().material.mainTextureOffset.y, 3);
        Assert.NotEqual(Quaternion.identity.w, Find("Lock_Rotate").transform.rotation.w);
        Assert.NotEqual(Quaternion.identity.w, Find("MagRotater").transform.rotation.w);
        Assert.NotEqual(Quaternion.identity.w, Find("flash(Clone)").transform.rotation.w);
        // A splash exists at 5.1 s and is gone by 10.1 s.
        Do("run 4.1");
        Assert.NotNull(Find("Splash(Clone)"));
        Do("run 5");
        Assert.Null(Find("Splash(Clone)"));
        // Left is moved far away and is back 1 unit to the rider's left within one frame.
        Find("Left").transform.position = new Vector3(500, 0, 0);
        Do("run 0.02");
        Assert.Equal(Rider.transform.position.x - 1, Find("Left").transform.position.x);

        // Over 300 reloads, materialcounter takes every value from 1 to 9 and no other.
        var colours = Enumerable.Range(0, 300).Select(_ => { Do("load 1"); return Get<int>("General.materialcounter"); }).Distinct().ToList();
        Assert.Equal(Enumerable.Range(1, 9), colours.OrderBy(c => c));
        // The menu's scroll texture reaches an x offset of 5.1 after one second.
        Do("load 0", "run 1");
        Assert.Equal(5.1f, Find("MenuScrollMapping").GetComponent<Renderer>().material.mainTextureOffset.x, 3);
    }
}
