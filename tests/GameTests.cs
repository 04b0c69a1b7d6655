using System;
using System.Linq;
using UnityEngine;
using UnityEngine.AI;
using UnityEngine.UI;
using Xunit;

/// <summary>
/// One test a job, played through the host's scenes and typed commands from the menu it starts at.
/// </summary>
public class GameTests : FreshInstall
{
    public GameTests()
    {
        Program.Start();
    }

    string Do(params string[] commands)
    {
        int from = output.GetStringBuilder().Length;
        foreach (var command in commands) Program.Run(command);
        return output.ToString().Substring(from);
    }

    void Level(int index) => Do("scene Level " + index, "wait 1");
    static bool Shown(string name) => GameObject.Find(name) != null;
    static string TextOf(string name) => GameObject.Find(name).GetComponent<Text>().text;
    static Vector3 At(string name) => GameObject.Find(name).transform.position;

    [Fact]
    public void PlayOpensLevelSelectionAndBackFromALevelTheMenuOpensItUntilQuit()
    {
        var said = Do("click Play");
        Assert.Contains("ad: interstitial", said);
        Assert.Contains("analytics: play_button", said);
        Assert.True(Shown("Levels Selection Panel"));
        Assert.False(Shown("Play Button Panel"));
        Assert.Contains("blurred", Do("show"));

        Do("click Start Level", "wait 1", "click Pause", "click Menu", "wait 1");
        Assert.True(Shown("Levels Selection Panel"));

        Do("click Start Level", "wait 1", "quit");
        Program.Start();
        Assert.True(Shown("Play Button Panel"));
    }

    [Fact]
    public void ALockedLevelCannotBePickedAndStartLevelLoadsTheSelectedOne()
    {
        PlayerStats.UnlockLevel(2);
        Do("click Play", "click Level Btn 1", "click Level Btn 3");
        Assert.False(GameObject.Find("Level Btn 3").transform.Find("Selector").gameObject.activeSelf);
        Assert.Contains("scene: Level 1", Do("click Start Level").Split(Environment.NewLine));
    }

    [Fact]
    public void AfterOneLevelUnlockedByKeyStartLevelLoadsTheFirst()
    {
        Assert.Contains("scene: Level 1", Do("press L", "click Play", "click Start Level").Split(Environment.NewLine));
    }

    [Fact]
    public void GarageLocksCarsBelowLevelFiveSellsForCreditsSelectsAndMovesTheCamera()
    {
        Do("click Play", "click Garage");
        Assert.Contains("camera: position (4.0, 1.0, -3.0)", Do("show"));
        Do("click Next");
        Assert.True(Shown("Lock Panel"));
        Assert.False(Shown("Buy"));

        for (int i = 0; i < 5; i++) Do("press L");
        Do("click Previous", "click Next", "click Buy");
        Assert.Equal("100", TextOf("Price"));
        Assert.False(PlayerStats.IsCarBought(1));
        Do("press M", "click Buy", "click Select");
        Assert.True(PlayerStats.IsCarBought(1));
        Assert.Equal(0, PlayerStats.TotalCredits);
        Assert.Equal(1, PlayerStats.SelectedCar);
        Assert.True(Shown("Selected"));

        Assert.Contains("camera: position (0.0, 2.0, -6.0)", Do("click Back", "show"));
        Assert.True(Shown("Display Car 1"));
        Assert.False(Shown("Display Car 0"));
    }

    [Fact]
    public void ALevelStartsWithTheSelectedCarLevelMusicAndLevelStart()
    {
        PlayerStats.SelectedCar = 2;
        var said = Do("click Play", "click Start Level", "wait 1");
        Assert.Contains("play Level Music", said);
        Assert.Contains("analytics: level_start {level_index: 1}", said);
        Assert.True(Shown("Car 2(Clone)"));
    }

    [Fact]
    public void ACreditsPickupAddsFiveWithItsSound()
    {
        Level(1);
        Assert.Contains("play pickUp", Do("enter Credits 1"));
        Assert.Equal("005", TextOf("Level Credits"));
        Assert.False(Shown("Credits 1"));
    }

    [Fact]
    public void AHitAboveTheSpeedLimitCostsHPAndDamagesADestroyableObstacle()
    {
        Level(1);
        Do("speed 30", "hit Rock");
        Assert.Equal("100", TextOf("HP Text"));
        Do("speed 50", "hit Rock");
        Assert.Equal("90", TextOf("HP Text"));
        Assert.Equal(0.3f, GameObject.Find("Slot 10").GetComponent<Image>().color.a);
        Assert.Equal(1f, GameObject.Find("Slot 9").GetComponent<Image>().color.a);

        Do("hit Explosive Barrel");
        Assert.True(Shown("Explosive Barrel"));
        Assert.Contains("play small explosion", Do("hit Explosive Barrel"));
        Assert.False(Shown("Explosive Barrel"));
    }

    [Fact]
    public void TheGunDestroysBarrelsInRangeAndAnExplosiveOnePlaysItsFx()
    {
        Level(1);
        var said = Do("wait 70");
        Assert.Contains("play shot", said);
        Assert.False(Shown("Barrel"));
        Assert.False(Shown("Explosive Barrel"));
        Assert.Contains("play small explosion", said);
        Assert.Contains("fx: Explosion FX", said);
        Assert.True(Shown("Explosion FX"));
    }

    [Fact]
    public void AZombieChasesAndStrikesTheCarUntilItIsDestroyed()
    {
        Level(1);
        var said = Do("enter Seek Trigger", "wait 400");
        Assert.Contains("play car collision", said);
        Assert.Contains("play car explosion", said);
        Assert.True(Shown("Lose Panel"));
        Assert.True(UnityEngine.Object.FindObjectOfType<NavMeshAgent>().isStopped);
    }

    [Fact]
    public void TheFlamethrowerLightsItsFxAndTheSpeedUpChangesGear()
    {
        Level(1);
        Assert.Contains("play flamethrower", Do("enter Flamethrower"));
        Assert.True(Shown("Flames"));
        Assert.Contains("gear: 4", Do("enter Speed Up"));
    }

    [Fact]
    public void FinishShowsTheWinPanelBanksTheCreditsAndUnlocksTheNextLevel()
    {
        Level(1);
        var said = Do("enter Credits 1", "enter Finish");
        Assert.True(Shown("Win Panel 2"));
        Assert.False(Shown("Top Panel"));
        Assert.Equal("005", TextOf("Win Level Credits"));
        Assert.Equal(5, PlayerStats.TotalCredits);
        Assert.True(PlayerStats.IsLevelAvailable(2));
        Assert.Contains("play Win Music", said);
    }

    [Fact]
    public void LosingBurnsTheCarAndShowsTheLosePanelWithItsSound()
    {
        Level(1);
        var said = Do(new[] { "speed 50" }.Concat(Enumerable.Repeat("hit Rock", 10)).ToArray());
        Assert.Contains("play car explosion", said);
        Assert.Contains("play lose", said);
        Assert.True(Shown("Lose Panel"));
        Assert.True(Shown("Fire FX"));
        Assert.False(Shown("Body"));
    }

    [Fact]
    public void PauseStopsTheGameAndResumeGoesOn()
    {
        Level(1);
        Do("speed 36", "click Pause");
        float z = At("Car 0(Clone)").z;
        Do("wait 30");
        Assert.True(Shown("Pause Panel"));
        Assert.Equal(z, At("Car 0(Clone)").z);
        Do("click Resume", "wait 30");
        Assert.True(Shown("Top Panel"));
        Assert.True(At("Car 0(Clone)").z > z + 9);
    }

    [Fact]
    public void RestartShowsAnAdEverySecondTimeAndNextLevelAsksToRateOnceAndEndsAtTheStub()
    {
        Level(1);
        Assert.DoesNotContain("ad:", Do("enter Finish", "click Restart", "wait 1"));
        Assert.Contains("ad: interstitial", Do("enter Finish", "click Restart", "wait 1"));

        Level(2);
        Do("enter Finish", "click Next");
        Assert.True(Shown("Rate Base Panel"));
        Assert.Contains("scene: Level 3", Do("click Dislike"));
        Level(2);
        var said = Do("enter Finish", "click Next");
        Assert.Contains("ad: interstitial", said);
        Assert.Contains("scene: Level 3", said);

        Level(10);
        Do("enter Finish", "click Next");
        Assert.True(Shown("Stub Panel"));
        Assert.Contains("scene: Menu", Do("click Menu"));
    }

    [Fact]
    public void TheRatePanelLikesRatesDislikesAndClosesForGood()
    {
        string Answer(params string[] clicks)
        {
            PlayerStats.RatePanelStatus = 0;
            Level(2);
            Do("enter Finish", "click Next");
            return Do(clicks);
        }

        var said = Answer("click Like", "click Rate");
        Assert.Contains("analytics: like_game {like: 1}", said);
        Assert.Contains("open url: https://example.com/rate", said);
        Assert.Contains("scene: Level 3", said);
        Assert.Contains("analytics: close_rate_panel", Answer("click Like", "click Don't Ask Again"));

        said = Answer("click Dislike");
        Assert.Contains("analytics: like_game {like: 0}", said);
        Assert.Contains("analytics: close_rate_panel", said);
        Assert.Contains("scene: Level 3", said);
        Assert.Equal(1, PlayerStats.RatePanelStatus);
    }

    [Fact]
    public void ALevelsCreditsStartFromZeroAndAreBankedOnce()
    {
        Level(1);
        Do("enter Credits 1", "click Pause", "click Restart", "wait 1", "enter Credits 1");
        Assert.Equal("005", TextOf("Level Credits"));
        Do("enter Finish", "click Next", "wait 1", "enter Credits 2", "enter Finish");
        Assert.Equal("005", TextOf("Win Level Credits"));
        Assert.Equal(10, PlayerStats.TotalCredits);
    }

    [Fact]
    public void KeyMAddsAHundredCreditsAndKeyLUnlocksOneMoreLevel()
    {
        Do("press M");
        Assert.Equal(100, PlayerStats.TotalCredits);
        Assert.Equal("100", TextOf("Total Credits"));
        Assert.Contains("log: Last unlock level 1", Do("press L"));
        Assert.Equal(1, PlayerStats.LastUnlockedLevel);
    }

    [Fact]
    public void TheAlphaMaskSwallowsATapOnATransparentPixel()
    {
        Assert.DoesNotContain("play_button", Do("click Play 375 200"));
        Assert.True(Shown("Play Button Panel"));
        Assert.Contains("play_button", Do("click Play 280 200"));
    }

    [Fact]
    public void SandboxCarMovesWithItsCameraRoadsWrapTheRotatorTurnsAndScreensSwitch()
    {
        Do("scene Sandbox", "axis Vertical 1", "wait 29", "axis Vertical 0");
        Assert.InRange(At("Temp Car").z, 9, 11);
        Assert.Equal(At("Temp Car").z - 8, At("Camera").z, 3);
        Assert.True((GameObject.Find("Rotator").transform.rotation * Vector3.forward).x > 0.9f);
        Do("wait 130");
        Assert.True(At("Road 0").z > At("Road 2").z);

        Do("click Show Screen A", "click Show Screen B", "click Back");
        Assert.True(Shown("Screen A"));
        Assert.False(Shown("Screen B"));
        Assert.Contains("scene: Sandbox", Do("press ResetObject"));
        Assert.Contains("scene: Sandbox", Do("click Restart"));
        Assert.Equal(0, At("Temp Car").z);
    }
}
