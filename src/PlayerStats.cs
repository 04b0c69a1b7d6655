/*
 * Keeps the player's progress in static properties and helpers over PlayerPrefs, one string key
 * per value, so it persists between sessions; a key that was never written reads as 0, which
 * counts as false for the level, car and transition checks.
 */
using UnityEngine;

public class PlayerStats
{
    public static int LastUnlockedLevel
    {
        get { return PlayerPrefs.GetInt("Last Unlocked Level"); }
        set { PlayerPrefs.SetInt("Last Unlocked Level", value); }
    }

    public static int SelectedCar
    {
        get { return PlayerPrefs.GetInt("Selected Car"); }
        set { PlayerPrefs.SetInt("Selected Car", value); }
    }

    public static int TotalCredits
    {
        get { return PlayerPrefs.GetInt("Total Credits"); }
        set { PlayerPrefs.SetInt("Total Credits", value); }
    }

    public static int RatePanelStatus
    {
        get { return PlayerPrefs.GetInt("Rate Panel Status"); }
        set { PlayerPrefs.SetInt("Rate Panel Status", value); }
    }

    public static int RestartCount
    {
        get { return PlayerPrefs.GetInt("Restart Count"); }
        set { PlayerPrefs.SetInt("Restart Count", value); }
    }

    /// <summary>
    /// A level counts as available only when its "Level N" key holds exactly 1, as written by
    /// UnlockLevel.
    /// </summary>
    public static bool IsLevelAvailable(int levelIndex)
    {
        if (PlayerPrefs.GetInt("Level "+levelIndex)==1)
        {
            return true;
          
        }
        else
        {
            return false;
          
        }
    }
    /// <summary>
    /// LastUnlockedLevel is overwritten, not raised to a maximum, so unlocking level 2 after level
    /// 5 sets it to 2.
    /// </summary>
    public static void UnlockLevel(int levelIndex)
    {
        PlayerPrefs.SetInt("Level " + levelIndex, 1);
        PlayerStats.LastUnlockedLevel = levelIndex;
    }

    public static bool IsTransitionToMenuFromGame()
    {
        return PlayerPrefs.GetInt("To Menu From Game")>0;
    }

    /// <summary>
    /// Both setters share one key: 1 marks a return to the menu from gameplay, 0 a return from the
    /// start.
    /// </summary>
    public static void SetTransitionToMenuFromGame()
    {
        PlayerPrefs.SetInt("To Menu From Game", 1);
    }

    public static void SetTransitionToMenuFromStart()
    {
        PlayerPrefs.SetInt("To Menu From Game", 0);
    }
    public static void BuyCar(int index)
    {
        PlayerPrefs.SetInt("Car "+index+" bought", 1);
    }

    public static bool IsCarBought(int index)
    {
        if (PlayerPrefs.GetInt("Car "+index+" bought")>0)
        {
            return true;
           
        }
        else
        {
            return false;
        }
    }
}
