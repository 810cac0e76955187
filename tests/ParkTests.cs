/*
 * Checks the park scene in turn: walking and the following camera, buying and choosing rides at
 * stands, slides that need a ride, destination arrows, paid rides with their own cameras, and the
 * pause menu. The constructor runs after Play's reset, so every test begins in scene 3 with the
 * default character. It gets there through LevelsMode, six seconds of loading and the park
 * selection's play click, the same route as BackReturnsToTheMenu and
 * CharactersAreChosenBoughtAndPlayed.
 */
using UnityEngine;
using Xunit;

/// <summary>The park (scene 3), entered from the menu through the park selection.</summary>
public class ParkTests : Play
{
    public ParkTests() => Do("click MainMenu.LevelsMode", "run 6", "click Park_Selection.PlayButtonFunction", "run 0.04");

    /// <summary>
    /// Find returns the last object with the name, so these properties look the object up again on
    /// every read and never hold one from an earlier scene.
    /// </summary>
    static GameObject Character => Find("Character1");
    static GameObject Camera => Find("SmoothFollowCSharp");

    [Fact]
    public void ChosenCharacterWalksAndTheCameraFollows()
    {
        Assert.Equal(3, Application.loadedLevel);
        Assert.True(Character.activeInHierarchy);
        Assert.False(Shown("Character2"));
        // The stick is held at full for only 1 s, followed by 3 s at rest, yet z ends near 5.
        Do("stick Joystick Vertical 1", "run 1", "stick Joystick Vertical 0", "run 3");
        Assert.InRange(Character.transform.position.z, 4.9f, 5.1f);
        // The camera stays at height 5 and 10 units behind the character on z, each matched to one
        // decimal place.
        Assert.Equal(5f, Camera.transform.position.y, 1);
        Assert.Equal(Character.transform.position.z - 10, Camera.transform.position.z, 1);
    }

    [Fact]
    public void StandsOpenTheirPanelsAndRidesAreBought()
    {
        // Touching a locked stand opens its buy panel, not its ride panel.
        Do("touch tube2");
        Assert.True(Shown("buyTube2"));
        Assert.False(Shown("tube2_Panel"));
        // 199 coins buy none of the four rides, so even the cheapest costs more than 199; 2400
        // coins buy all four and leave 0, so their prices add up to 2400.
        PlayerPrefs.SetInt("totalcoins", 199);
        Do("click General_Script.Buytube2", "click General_Script.Buytube3", "click General_Script.BuyBoat1", "click General_Script.BuyBoat2");
        Assert.Equal(199, Coins);
        PlayerPrefs.SetInt("totalcoins", 2400);
        Do("click General_Script.Buytube2", "click General_Script.Buytube3", "click General_Script.BuyBoat1", "click General_Script.BuyBoat2", "run 0.02");
        Assert.Equal(0, Coins);
        foreach (string lockName in new[] { "tube2Lock", "tube3Lock", "boat1Lock", "boat2Lock" }) Assert.False(Shown(lockName));
        // Slide2Lock stays shown, because slides are bought separately from rides.
        Assert.True(Shown("Slide2Lock"));

        // QuitAllPanel hides both the buy panel and ExitButton.
        Do("click General_Script.QuitAllPanel");
        Assert.False(Shown("buyTube2"));
        Assert.False(Shown("ExitButton"));
        Do("touch boat2", "run 0.02");
        Assert.True(Shown("boat2_Panel"));
        Assert.True(Shown("ExitButton"));
        // SelectButton records the touched ride's number, 5 for boat2 and 1 for tube1, and closes
        // its panel.
        Do("click General_Script.SelectButton");
        Assert.Equal(5, General_Script.selectdRide);
        Assert.False(Shown("boat2_Panel"));
        Do("touch tube1", "click General_Script.SelectButton");
        Assert.Equal(1, General_Script.selectdRide);
    }

    [Fact]
    public void SlidesNeedARideAndStartTheRunWithIt()
    {
        // No ride is chosen yet, so touching a slide shows Cant_RidePanel1 until the character
        // leaves it.
        Do("touch slide1", "run 0.02");
        Assert.True(Shown("Cant_RidePanel1"));
        Do("leave slide1", "run 0.02");
        Assert.False(Shown("Cant_RidePanel1"));

        Do("touch tube1", "click General_Script.SelectButton", "touch slide2", "run 0.02");
        Assert.True(Shown("buySlide2"));
        // 300 coins less the slide price leaves 50, so slide 2 costs 250.
        PlayerPrefs.SetInt("totalcoins", 300);
        Do("click General_Script.BuySlide2");
        Assert.Equal(50, Coins);
        Assert.True(Shown("slide2_Panel"));
        // Starting the slide loads scene 1 with MainMenu.endless set and Rides 0 shown.
        Do("click General_Script.Slide2Button", "run 6");
        Assert.Equal(1, Application.loadedLevel);
        Assert.True(MainMenu.endless);
        Assert.True(Shown("Rides 0"));
    }

    [Fact]
    public void DestinationsAimTheArrowAndLightTheirEffect()
    {
        Do("click General_Script.Destination_Button");
        Assert.True(Shown("Destination_Panel"));
        // With swingssss placed at x = 10, the arrow's forward x must come out as 1 to three
        // decimals.
        Find("swingssss").transform.position = new Vector3(10, 0, 0);
        Do("click General_Script.SwingsSet", "run 0.02");
        Assert.True(Shown("Arrow"));
        Assert.True(Shown("effectSwings"));
        Assert.False(Shown("effectSlides") || Shown("effectCups") || Shown("effectcoaster"));
        Assert.True(Get<UnityEngine.UI.Image>("General_Script.swingsimg").enabled);
        Assert.Equal(1f, Find("Arrow").transform.forward.x, 3);
        // Only the last set clicked keeps its effect lit: after teaCup, Slides and Coaster,
        // effectcoaster is on and effectSwings is off.
        foreach (string set in new[] { "teaCupSet", "SlidesSet", "CoasterSet" }) Do("click General_Script." + set);
        Do("run 0.02");
        Assert.True(Shown("effectcoaster"));
        Assert.False(Shown("effectSwings"));
        Do("click General_Script.EndDestination");
        Assert.False(Shown("Destination_Panel"));
    }

    [Fact]
    public void RidesCostTenCoinsAndSwitchCameras()
    {
        Do("touch tea");
        Assert.True(Shown("Ride_Panel"));
        // Nine coins, one fewer than the ten a ride costs, leave the follow camera active.
        PlayerPrefs.SetInt("totalcoins", 9);
        Do("click General_Script.Ride_Function");
        Assert.True(Camera.activeInHierarchy);
        PlayerPrefs.SetInt("totalcoins", 20);
        // Twenty coins pay for one ride and leave 10, and the tea cup camera replaces the follow
        // camera.
        Do("click General_Script.Ride_Function", "run 0.02");
        Assert.Equal(10, Coins);
        Assert.False(Camera.activeInHierarchy);
        Assert.True(Shown("TeaCup_Camera"));
        Assert.True(Shown("Exit_Ride_button"));
        // Holding the cam stick at 2 for 0.1 s turns the tea cup camera to 10 degrees of yaw.
        Do("stick cam Horizontal 2", "run 0.1", "stick cam Horizontal 0");
        Assert.Equal(10f, Find("TeaCup_Camera").transform.eulerAngles.y, 2);
        Do("click General_Script.ExitRide");
        Assert.True(Camera.activeInHierarchy);
        Assert.False(Shown("TeaCup_Camera"));

        Do("leave tea", "touch coaster", "click General_Script.Ride_Function", "run 0.02");
        Assert.True(Shown("Coaster_Camera"));
        Assert.True(Get<Animation>("Rides_Script.Roller").IsPlaying("Take 001"));
        // Escape ends the coaster ride the way ExitRide does, bringing back the follow camera, the
        // joystick and the destination button.
        Do("press Escape");
        Assert.True(Camera.activeInHierarchy);
        Assert.True(Shown("JoystickController") && Shown("DestinationButton"));
        // Exactly 10 coins are enough for a ride.
        PlayerPrefs.SetInt("totalcoins", 10);
        Do("touch circle", "click General_Script.Ride_Function");
        Assert.True(Shown("Jhoola_Camera"));
        // ExitRidePanel closes the ride panel without starting the ride.
        Do("touch jhoola", "click General_Script.ExitRidePanel");
        Assert.False(Shown("Ride_Panel"));
    }

    [Fact]
    public void PauseResumeLeaveAndSplashWhileLaying()
    {
        // Pausing sets timeScale to 0 and prints a medium rectangle banner.
        string paused = Output("click General_Script.PauseButton");
        Assert.True(Shown("PausePanel"));
        Assert.Equal(0, Time.timeScale);
        Assert.Contains("banner MediumRectangle shown", paused);
        Do("click General_Script.ResumeButtob");
        Assert.False(Shown("PausePanel"));
        Assert.Equal(1, Time.timeScale);

        // While man plays laying, Effect1 appears at the z of the object tagged p1; switching to
        // idle hides it again.
        Get<Animation>("General_Script.man").Play("laying");
        Do("run 0.02");
        Assert.True(Shown("Effect1"));
        Assert.Equal(GameObject.FindGameObjectWithTag("p1").transform.position.z, Find("Effect1").transform.position.z);
        Get<Animation>("General_Script.man").Play("idle");
        Do("run 0.02");
        Assert.False(Shown("Effect1"));

        // Restart reloads scene 3 within 0.04 s, while the main menu button goes through loading
        // to scene 0.
        Do("click General_Script.Restartbutton", "run 0.04");
        Assert.Equal(3, Application.loadedLevel);
        Do("click General_Script.MainMenuButton", "run 6");
        Assert.Equal(0, Application.loadedLevel);
    }
}
