/*
 * Keeps a single level menu instance. It locks or unlocks its child level buttons from
 * PlayerStats, picks a starting level and loads the selected level's scene. Buttons report
 * selections back through SetSelectIndex and UnSelectAll.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class LevelSelectionManager : MonoBehaviour
{
    public static LevelSelectionManager Instance;

    private LevelBtn[] levelBtns;
    private int selectedLevelIndex;

    private void Awake()
    {
        if (Instance == null)
        {
            Instance = this;
        }
        else if (Instance != this)
        {
            Destroy(this.gameObject);
        }
    }

    private void Start()
    {
        Init();
    }

    private void Init()
    {
        levelBtns = GetComponentsInChildren<LevelBtn>();

        // Button i stands for level i + 1, and the loop may overwrite selectedLevelIndex. For
        // example, with three buttons and LastUnlockedLevel 2, Select runs on the last button and
        // then on button 1, and the index ends at 2.
        for (int i = 0; i < levelBtns.Length; i++)
        {
            LevelBtn btn = levelBtns[i];

            if (PlayerStats.IsLevelAvailable(i + 1))
            {
                btn.Unlock();
            }
            else
            {
                btn.Lock();
            }

            if (i + 1 == PlayerStats.LastUnlockedLevel)
            {
                selectedLevelIndex = i + 1;
                levelBtns[i].Select();
            }

            if (PlayerStats.LastUnlockedLevel > i + 1)
            {
                selectedLevelIndex = i + 1;
                levelBtns[levelBtns.Length - 1].Select();
            }

            if (i == 0) { levelBtns[i].Unlock(); }
        }


        // When nothing has been unlocked yet, level 1 and the first button are chosen.
        if (PlayerStats.LastUnlockedLevel == 0)
        {
            selectedLevelIndex = 1;
            levelBtns[0].Select();
        }
    }

    public void UnSelectAll()
    {
        for (int i = 0; i < levelBtns.Length; i++)
        {
            levelBtns[i].UnSelect();
        }
    }

    public void SetSelectIndex(int index)
    {
        selectedLevelIndex = index;
    }

    public void Play()
    {
        // The level number is used directly as the scene build index.
        SceneManager.LoadScene(selectedLevelIndex);
    }
}
