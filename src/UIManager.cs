/*
 * Central UI controller: a single Instance that collects every UIScreen, UIPanel and UIButton
 * beneath it and finds them by GameObject name. One screen is current at a time; switching closes
 * the old one, remembers it as previous and raises OnSwitchedScreen. The button callbacks toggle
 * panels and pass game flow on to GameController, and the display methods write credit counts into
 * texts.
 */
using UnityEngine;
using UnityEngine.UI;

public class UIManager : MonoBehaviour
{
    public static UIManager Instance;
    
    public delegate void SwitchedScreen(UIScreen uIScreen);

    public event SwitchedScreen OnSwitchedScreen;
    
    
    [SerializeField] private UIScreen[] uiScreens;
    [SerializeField] private UIPanel[] uiPanels;
    [SerializeField] private UIButton[] uIButtons;
    [SerializeField] private Text levelCreditsTxt;
    [SerializeField] private Text totalCreditsTxt;
    [SerializeField] private Text levelCreditsTxtWin;
    
    private UIScreen previousScreen;
    private UIScreen currentScreen;
    private UIPanel currentPanel;

    [SerializeField] private CreditAnimation creditAnimation;

    private void Awake()
    {
        if (Instance == null)
        {
            Instance = this;
        }else if (Instance !=this)
        {
            Destroy(gameObject);
        }
        
        // Passing true includes inactive children, and these lists replace whatever was assigned
        // in the Inspector, so hidden screens and panels can still be found by name.
        uiScreens = GetComponentsInChildren<UIScreen>(true);
        uiPanels = GetComponentsInChildren<UIPanel>(true);
        uIButtons = GetComponentsInChildren<UIButton>(true);
    }

   

    public void ShowScreen(string screenName)
    {
       

        // Names are matched exactly; the first match wins and a miss only logs an error.
        for (int i = 0; i < uiScreens.Length; i++)
        {
            if (uiScreens[i].name==screenName)
            {
                SwitchScreen(uiScreens[i]);
                return;
            }
        }
        
        Debug.LogError("UIScreen with this name haven't found");
    }
    
    /// <summary>
    /// A null screen is ignored. Example: from A, switching to B closes A and records it as
    /// previous; GoToPreviousScreen then returns to A and records B, so repeated calls alternate
    /// between the two.
    /// </summary>
    public void SwitchScreen(UIScreen uiScreen)
    {
        
       
        if (uiScreen)
        {
            if (currentScreen)
            {
                previousScreen = currentScreen;
                previousScreen.Close();
            }

            currentScreen = uiScreen;
            // The screen is activated here directly as well as through OnSwitchedScreen, so a
            // screen that never subscribed still appears.
            currentScreen.gameObject.SetActive(true);

            if (OnSwitchedScreen != null)
                OnSwitchedScreen(uiScreen);
                
        }
        
    }

    public void GoToPreviousScreen()
    {
        
        if (previousScreen)
        {
            SwitchScreen(previousScreen);
        }
    }

    public void ShowPanel(string panelName)
    {
        for (int i = 0; i < uiPanels.Length; i++)
        {
            if (uiPanels[i].name==panelName)
            {
                uiPanels[i].Show();
                return;
            }
        }
        Debug.LogError("UIPanel with name "+ panelName+ " haven't found");
    }
    
    public void HidePanel(string panelName)
    {
        for (int i = 0; i < uiPanels.Length; i++)
        {
            if (uiPanels[i].name==panelName)
            {
                uiPanels[i].Hide();
                return;
            }
        }
        Debug.LogError("UIPanel with name "+ panelName+ " haven't found");
    }
    
    public void ShowButton(string buttonName)
    {
        for (int i = 0; i < uIButtons.Length; i++)
        {
            if (uIButtons[i].name==buttonName)
            {
                uIButtons[i].Show();
                return;
            }
        }
        Debug.LogError("UIPanel with name "+ buttonName+ " haven't found");
    }
    
    public void HideButton(string buttonName)
    {
        for (int i = 0; i < uIButtons.Length; i++)
        {
            if (uIButtons[i].name==buttonName)
            {
                uIButtons[i].Hide();
                return;
            }
        }
        Debug.LogError("UIPanel with name "+ buttonName+ " haven't found");
    }

    public UIScreen GetUIScreen(string screenName)
    {
        for (int i = 0; i < uiScreens.Length; i++)
        {
            if (uiScreens[i].name==screenName)
            {
                return uiScreens[i];
            }
        }
        Debug.LogError("UIScreen with name "+ screenName+ " haven't found");
        // Callers get null when no screen has the name.
        return null;
    }

  

    #region ButtonsCallbacks

    /// <summary>
    /// Finish and Lose both hide the controller and top panels and show their own result panel.
    /// </summary>
    public void Finish()
    {
        ShowPanel("Win Panel 2");
        HidePanel("Controller Buttons Panel");
        HidePanel("Top Panel");
    }
    public void Lose()
    {
        HidePanel("Controller Buttons Panel");
        HidePanel("Top Panel");
        ShowPanel("Lose Panel");
    }
    
    public void Menu()
    {
        GameController.Instance.Menu();
        
    }

    public void Restart()
    {
       GameController.Instance.Restart();
    }

    public void NextLevel()
    {
     GameController.Instance.NextLevel();
    }

    /// <summary>
    /// Panels are swapped before GameController is told to pause; UnPause restores the same two
    /// panels in the opposite direction.
    /// </summary>
    public void Pause()
    {
        ShowPanel("Pause Panel");
        HidePanel("Controller Buttons Panel");
        HidePanel("Top Panel");
        GameController.Instance.Pause();
    }
    
    public void UnPause()
    {
        HidePanel("Pause Panel");
        ShowPanel("Controller Buttons Panel");
        ShowPanel("Top Panel");
        GameController.Instance.UnPause();
    }
    #endregion

    public void DisplayLevelCredits(int levelCredits)
    {
        // "D3" pads to at least three digits: 7 becomes 007, while 1234 stays 1234. The in-game
        // and win-panel texts always show the same value.
        levelCreditsTxt.text = levelCredits.ToString("D3");
        levelCreditsTxtWin.text = levelCredits.ToString("D3");
    }

    public void DisplayTotalCredits(int totalCredits)
    {
        // totalCreditsTxt may be left unassigned, in which case the total is simply not shown.
        if (totalCreditsTxt!=null)
        {
            totalCreditsTxt.text = totalCredits.ToString("D3");
        }
    }

    public void CollectCredits()
    {
        creditAnimation.gameObject.SetActive(true);
    }
}
