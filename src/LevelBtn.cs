/*
 * Drives one button in a level-selection list: it labels itself with its level number, ignores
 * taps while locked, and on selection reports its index to LevelSelectionManager and shows its own
 * selector highlight.
 */
using UnityEngine;
using UnityEngine.UI;

public class LevelBtn : MonoBehaviour
{
    [SerializeField] private GameObject levelSelector;
    [SerializeField] private GameObject lockGO;
    [SerializeField] private int levelIndex=1;
    [SerializeField] private bool isLocked=true;
    
    
    private Button btn;
    private Text txt;
    private Image img;

    private void Awake()
    {
        btn = GetComponent<Button>();
        txt = GetComponentInChildren<Text>();
        img = GetComponent<Image>();

        txt.text = levelIndex.ToString();
        btn.onClick.AddListener(Tap);
    }

    /// <summary>
    /// Locked buttons swallow the click; Lock and Unlock switch this flag together with the lock
    /// overlay.
    /// </summary>
    private void Tap()
    {
        if (isLocked)
        {
            return;
        }
        
            Select();
        
    }

    public void Lock()
    {
        isLocked = true;
        lockGO.SetActive(true);
    }
    
    public void Unlock()
    {
        isLocked = false;
        lockGO.SetActive(false);
    }

    public void Select()
    {
        LevelSelectionManager.Instance.UnSelectAll();
        LevelSelectionManager.Instance.SetSelectIndex(levelIndex);
        levelSelector.SetActive(true);

    }

    public void UnSelect()
    {
        levelSelector.SetActive(false);
    }
}
