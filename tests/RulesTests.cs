/*
 * Tests game rules, each on a fresh install set up by a shared base class that gives every test
 * its own empty PlayerPrefs file and captures console output. Tests create objects, advance the
 * engine frame by frame, then check results through the public API. Test parallelization is turned
 * off for the assembly, since PlayerPrefs.path and console output are shared static state.
 */
using System;
using System.IO;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Each test starts from a fresh install: its own empty PlayerPrefs file, and the printed lines kept.
/// </summary>
public abstract class FreshInstall : IDisposable
{
    protected readonly StringWriter output = new StringWriter();

    protected FreshInstall()
    {
        // A GUID file name keeps stored prefs from leaking between tests.
        PlayerPrefs.path = Path.Combine(Path.GetTempPath(), Guid.NewGuid() + ".txt");
        // Captured output lets tests assert on printed lines, as the seek trigger test does for
        // "error".
        Console.SetOut(output);
    }

    public void Dispose()
    {
        // The engine is quit before its prefs file is deleted.
        Engine.Quit();
        File.Delete(PlayerPrefs.path);
    }
}

public class RulesTests : FreshInstall
{
    [Fact]
    public void PlayerStatsStartEmptyAndUnlockLevelMovesTheLastUnlockedLevel()
    {
        Assert.Equal(0, PlayerStats.LastUnlockedLevel);
        Assert.Equal(0, PlayerStats.SelectedCar);
        Assert.False(PlayerStats.IsLevelAvailable(1));
        Assert.False(PlayerStats.IsCarBought(0));
        Assert.False(PlayerStats.IsTransitionToMenuFromGame());

        // The later, lower unlock still sets LastUnlockedLevel to 2, and level 3 stays available.
        PlayerStats.UnlockLevel(3);
        PlayerStats.UnlockLevel(2);

        Assert.True(PlayerStats.IsLevelAvailable(3));
        Assert.True(PlayerStats.IsLevelAvailable(2));
        Assert.False(PlayerStats.IsLevelAvailable(4));
        Assert.Equal(2, PlayerStats.LastUnlockedLevel);
    }

    [Fact]
    public void DestroyableObstacleIsDestroyedOnceItsHealthReachesZero()
    {
        var barrel = new GameObject("Barrel").AddComponent<Barrel>();
        Engine.Frame();

        barrel.TakeDamage(6);
        // UnityEngine.Object converts to false once destroyed, so 6 damage leaves the barrel alive
        // and the next 4 destroys it.
        Assert.True(barrel);
        barrel.TakeDamage(4);
        Assert.False(barrel);
    }

    [Fact]
    public void SeekTriggerFindsAndLosesTheCarWithNoOneListening()
    {
        var seek = new GameObject("Seek Trigger");
        seek.AddComponent<SphereCollider>();
        var trigger = seek.AddComponent<SeekTrigger>();
        var car = new GameObject("Car") { tag = "Player" }.AddComponent<BoxCollider>();
        Engine.Frame();

        // SendMessage invokes the handlers by name, as a physics contact would.
        seek.SendMessage("OnTriggerEnter", car);
        Assert.Equal(car.transform, trigger.Target);
        seek.SendMessage("OnTriggerExit", car);
        Assert.Null(trigger.Target);
        Assert.DoesNotContain("error", output.ToString());
    }

    [Fact]
    public void ShooterDamagesTheNearestTargetInRangeOnceItsTimerRunsOut()
    {
        var gun = new GameObject("Gun").AddComponent<Shooter>();
        Scenes.Set(gun, "weapon", new Weapon { fireRate = 0.5f, damage = 10 },
            "sphereOverlapLayerMask", (LayerMask)(1 << 8), "raycastLayerMask", (LayerMask)(1 << 8));
        Barrel Target(float z)
        {
            var target = new GameObject("Target " + z) { layer = 8 };
            target.transform.position = new Vector3(0, 0, z);
            target.AddComponent<BoxCollider>();
            return target.AddComponent<Barrel>();
        }
        Barrel far = Target(20), near = Target(10), outOfRange = Target(40);

        // The first shot lands between the 15th and 17th frame and hits the nearer target, which
        // one 10-damage shot destroys.
        for (int i = 0; i < 14; i++) Engine.Frame();
        Assert.True(near);
        for (int i = 0; i < 3; i++) Engine.Frame();
        Assert.False(near);
        Assert.True(far);
        for (int i = 0; i < 20; i++) Engine.Frame();
        Assert.False(far);
        // The target at z=40 survives because it is out of range.
        Assert.True(outOfRange);
    }
}
