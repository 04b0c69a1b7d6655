/*
 * Per-level controller that spawns the selected car and resets time scale, level music and level
 * credits at start. It also handles finish, loss, restart, next-level and menu actions. Finish
 * unlocks the next level and saves credits, and Lose forwards to the UI, audio and analytics.
 * Restart and NextLevel load scenes and show interstitial ads on set counts and level indices.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class GameController : MonoBehaviour
{
    public static GameController Instance;

    [SerializeField]
    private RCC_Settings settings;

    private RCC_Camera rccCamera;

    private RCC_CarControllerV3 carController;

    private Transform playerSpawnPoint;

    private GameObject[] cars;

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

        // Child 0 marks the spawn point. The car is spawned before the FindObjectOfType calls
        // below so they can find components on the new car.
        playerSpawnPoint = transform.GetChild(0);
        // PlayerStats.SelectedCar indexes this array, so the order Resources returns the Cars
        // prefabs in decides which car each index spawns.
        cars = Resources.LoadAll<GameObject>("Cars");
        SpawnCar();

        rccCamera = FindObjectOfType<RCC_Camera>();
        carController = FindObjectOfType<RCC_CarControllerV3>();
    }

    private void Start()
    {
        // Pause and Restart change timeScale, so it is set back to 1 here in case a scene loaded
        // while paused.
        if (Time.timeScale != 1f)
        {
            Time.timeScale = 1f;
        }

        if (Application.isEditor)
        {
            settings.controllerType = RCC_Settings.ControllerType.Keyboard;
        }
        else
        {
            settings.controllerType = RCC_Settings.ControllerType.Mobile;
        }

        AudioManager.Instance.LevelStart();
        ScoreManager.Instance.ResetLevelCredits();

        if (AnalyticsManager.Instance)
        {
            AnalyticsManager.Instance.LevelStart(SceneManager.GetActiveScene().buildIndex);
        }
    }

    public void Finish()
    {
        // The camera and car are stopped and credits saved only when a UIManager exists.
        // Unlocking, win music and analytics run either way, for example unlocking index 5 after
        // finishing build index 4.
        if (UIManager.Instance)
        {
            UIManager.Instance.Finish();

            if (rccCamera == null)
            {
                rccCamera = FindObjectOfType<RCC_Camera>();
            }

            rccCamera.StopAndLookAt();

            if (carController == null)
            {
                carController = FindObjectOfType<RCC_CarControllerV3>();
            }

            carController.Stop();

            ScoreManager.Instance.SaveCredits();
        }

        var nextLevelIndex = SceneManager.GetActiveScene().buildIndex + 1;
        if (!PlayerStats.IsLevelAvailable(nextLevelIndex))
        {
            PlayerStats.UnlockLevel(nextLevelIndex);
        }

        AudioManager.Instance.Win();

        if (AnalyticsManager.Instance)
        {
            AnalyticsManager.Instance.LevelComplete(SceneManager.GetActiveScene().buildIndex);
        }
    }

    public void Lose()
    {
        if (UIManager.Instance)
        {
            UIManager.Instance.Lose();
        }
        AudioManager.Instance.Lose();

        if(AnalyticsManager.Instance)
        {
            AnalyticsManager.Instance.Lose(SceneManager.GetActiveScene().buildIndex);
        }
    }

    public void Menu()
    {
        PlayerStats.SetTransitionToMenuFromGame();

        SceneManager.LoadScene("Menu");
        AudioManager.Instance.Menu();
    }

    public void Restart()
    {
        // Every second restart shows an interstitial if one is loaded, then resets the counter.
        // The count goes 1, 2 (ad, reset to 0), 1, 2 (ad).
        PlayerStats.RestartCount += 1;
        if(PlayerStats.RestartCount >= 2)
        {
            if(AdsManager.Instance)
            {
                AdsManager.Instance.ShowInterstitial();
            }
            PlayerStats.RestartCount = 0;
        }

        // LoadScene finishes at a later frame, so the timeScale reset below still takes effect
        // before the reloaded scene runs.
        SceneManager.LoadScene(SceneManager.GetActiveScene().buildIndex);

        if (Time.timeScale != 1f)
        {
            Time.timeScale = 1f;
        }
    }

    public void NextLevel()
    {
        PlayerStats.RestartCount = 0;

        var nextLevelIndex = SceneManager.GetActiveScene().buildIndex + 1;

        // Advancing shows an ad, except into index 3 and at 11 or above. For index 3, the first
        // time only shows the rate panel and does not load the scene; later times show an ad and
        // load it. At 11 or above, the win panel is swapped for the stub panel instead of loading.
        if(nextLevelIndex != 3 && nextLevelIndex < 11 &&  AdsManager.Instance)
        {
            AdsManager.Instance.ShowInterstitial();
        }

        if (nextLevelIndex == 3)
        {
            if (PlayerStats.RatePanelStatus == 0)
            {
                UIManager.Instance.ShowPanel("Rate Base Panel");
                PlayerStats.RatePanelStatus = 1;

                if(AnalyticsManager.Instance)
                {
                    AnalyticsManager.Instance.RateUsShow();
                }
            }
            else
            {
                if (AdsManager.Instance)
                {
                    AdsManager.Instance.ShowInterstitial();
                }

                SceneManager.LoadScene(nextLevelIndex);
            }
            
        }
        else if(nextLevelIndex >= 11)
        {
            UIManager.Instance.HidePanel("Win Panel 2");
            UIManager.Instance.ShowPanel("Stub Panel");
        }
        else
        {
            SceneManager.LoadScene(nextLevelIndex);
        }
    }

    public void Pause()
    {
        Time.timeScale = 0f;
        AudioManager.Instance.Pause();
    }

    public void UnPause()
    {
        Time.timeScale = 1f;
        AudioManager.Instance.UnPause();
    }

    private void OnApplicationQuit()
    {
        PlayerStats.SetTransitionToMenuFromStart();
    }

    private void SpawnCar()
    {
        Instantiate(cars[PlayerStats.SelectedCar], playerSpawnPoint.transform.position, Quaternion.identity);
    }

    public void LoadLevel(int levelIndex)
    {
        SceneManager.LoadScene(levelIndex);
    }
}
