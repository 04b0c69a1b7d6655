/*
 * Singleton that sends Unity Analytics custom events for level start, completion and loss, for
 * coins per level, for the rate-us panel and for menu button presses. Each method sends under a
 * fixed event name, so reports depend on these exact strings. The level methods take the scene
 * build index that GameController passes in.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.Analytics;

public class AnalyticsManager : MonoBehaviour
{
    public static AnalyticsManager Instance;

    /// <summary>
    /// The first instance is kept across scene loads, and duplicates destroy their game object.
    /// </summary>
    private void Awake()
    {
        if (Instance == null)
        {
            Instance = this;
        }
        else if (Instance != this)
        {
            Destroy(gameObject);
        }
        DontDestroyOnLoad(gameObject);
    }

    public void LevelStart(int levelIndex)
    {
        // A new dictionary is made on each call. Add throws on a repeated key, so each parameter
        // name must appear only once per event.
        Dictionary<string, object> _eventData = new Dictionary<string, object>();
        _eventData.Add("level_index", levelIndex);

        Analytics.CustomEvent("level_start", _eventData);
    }

    public void LevelComplete(int levelIndex)
    {
        Dictionary<string, object> _eventData = new Dictionary<string, object>();
        _eventData.Add("level_index", levelIndex);

        Analytics.CustomEvent("level_complete", _eventData);
    }

    public void Lose(int levelIndex)
    {
        Dictionary<string, object> _eventData = new Dictionary<string, object>();
        _eventData.Add("level_index", levelIndex);

        Analytics.CustomEvent("lose", _eventData);
    }

    public void CustomEvent()
    {
        Analytics.CustomEvent("Custom Event Track Text");
    }

    /// <summary>
    /// The coins from this level and the running total go in one event, so both values can be read
    /// from the same record.
    /// </summary>
    public void HowMuchCoins(int levelIndex, 
        int currentLevelCoins, int totalCoins)
    {
        Dictionary<string, object> _eventData = new Dictionary<string, object>();
        _eventData.Add("level_index", levelIndex);
        _eventData.Add("coins", currentLevelCoins);
        _eventData.Add("total_coins", totalCoins);

        Analytics.CustomEvent("coins_per_level", _eventData);
    }

    public void ThirdLevel()
    {
        Analytics.CustomEvent("third_level");
    }

    public void RateUsShow()
    {
        Analytics.CustomEvent("rate_us_show");
    }

    /// <summary>
    /// The like value is sent as given, and no range is checked here.
    /// </summary>
    public void LikeGame(int like)
    {
        Dictionary<string, object> _eventData = new Dictionary<string, object>();
        _eventData.Add("like", like);

        Analytics.CustomEvent("like_game", _eventData);
    }

    public void RateButton()
    {
        Analytics.CustomEvent("rate_button");
    }

    public void CloseRatePanel()
    {
        Analytics.CustomEvent("close_rate_panel");
    }

    public void PlayButton()
    {
        Analytics.CustomEvent("play_button");
    }

    public void GarageButton()
    {
        Analytics.CustomEvent("garage_button");
    }

    public void StartLvelButton()
    {
        Analytics.CustomEvent("start_level_button");
    }
}
