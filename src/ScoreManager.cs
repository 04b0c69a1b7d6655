/*
 * Tracks credits: a per-level counter lives in memory while the running total lives in
 * PlayerStats, and each change is pushed to UIManager's credit texts. SaveCredits folds the level
 * counter into the total.
 */
using UnityEngine;

public class ScoreManager : MonoBehaviour
{
    public static ScoreManager Instance;

    private int levelCredits;

    /// <summary>
    /// The first instance becomes the shared Instance and survives scene loads; later copies
    /// destroy their GameObject.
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
    private void Start()
    {
        UIManager.Instance.DisplayTotalCredits(PlayerStats.TotalCredits);
    }
    private void Update()
    {
        // Keyboard shortcuts: M adds 100 credits to the total, L raises LastUnlockedLevel by one.
        if (Input.GetKeyDown(KeyCode.M))
        {
            PlayerStats.TotalCredits += 100;
            UIManager.Instance.DisplayTotalCredits(PlayerStats.TotalCredits);
        }

        if (Input.GetKeyDown(KeyCode.L))
        {
            PlayerStats.LastUnlockedLevel++;
            Debug.Log("Last unlock level " + PlayerStats.LastUnlockedLevel);
        }
    }

    public void AddLevelCredits(int amount)
    {
        levelCredits += amount;
        UIManager.Instance.DisplayLevelCredits(levelCredits);
    }

    public void RemoveCredits(int amount)
    {
        // A spend larger than the total is refused with a log message and nothing changes.
        if (PlayerStats.TotalCredits < amount)
        {
            Debug.Log("Not enough score");
            return;
        }

        PlayerStats.TotalCredits -= amount;
        UIManager.Instance.DisplayTotalCredits(PlayerStats.TotalCredits);
    }

    /// <summary>
    /// A level's credits start from 0 when the level starts.
    /// </summary>
    public void ResetLevelCredits()
    {
        levelCredits = 0;
    }

    public void SaveCredits()
    {
        PlayerStats.TotalCredits += levelCredits;
    }
}
