// Stand-ins for the outside packages the game uses: the Appodeal ad service, Realistic Car Controller
// (a paid vehicle-physics package), the MobileBlur image effect and Standard Assets' cross-platform
// input. No ad is fetched and no physics is simulated: an ad that shows is printed, and the car drives
// straight ahead at the speed the host sets.
using System;
using UnityEngine;

namespace AppodealAds.Unity.Api
{
    public static class Appodeal
    {
        public const int INTERSTITIAL = 1;
        public const int NON_SKIPPABLE_VIDEO = 2;

        static int initialized;

        public static void initialize(string appKey, int adTypes)
        {
            initialized = adTypes;
        }

        public static bool isLoaded(int adTypes) => (initialized & adTypes) == adTypes;

        public static bool show(int adTypes)
        {
            if (!isLoaded(adTypes)) return false;
            Console.WriteLine("ad: " + (adTypes == INTERSTITIAL ? "interstitial" : "non-skippable video"));
            return true;
        }
    }
}

namespace UnityStandardAssets.CrossPlatformInput
{
    public static class CrossPlatformInputManager
    {
        public static bool GetButtonDown(string name) => Input.GetButtonDown(name);
    }
}

public class MobileBlur : MonoBehaviour
{
}

public class RCC_Settings : ScriptableObject
{
    public enum ControllerType { Keyboard, Mobile }

    public ControllerType controllerType;
}

/// <summary>
/// speed is in km/h; the car moves forward at it each frame until Stop or HasExploded.
/// </summary>
public class RCC_CarControllerV3 : MonoBehaviour
{
    public float speed;
    public bool HasExploded;
    public bool autoGenerateTargetSpeedsForChangingGear;
    public int currentGear;
    bool stopped;

    public void Stop()
    {
        stopped = true;
        speed = 0;
    }

    public void ChangeGear(int gear)
    {
        currentGear = gear;
        Console.WriteLine("gear: " + gear);
    }

    private void Update()
    {
        if (!stopped && !HasExploded)
            transform.Translate(Vector3.forward * (speed / 3.6f * Time.deltaTime));
    }
}

/// <summary>
/// Follows the player's car from behind until StopAndLookAt.
/// </summary>
public class RCC_Camera : MonoBehaviour
{
    bool stopped;

    public void StopAndLookAt() => stopped = true;

    private void Update()
    {
        var car = FindObjectOfType<RCC_CarControllerV3>();
        if (!stopped && car)
            transform.position = car.transform.position + new Vector3(0, 3, -8);
    }
}
