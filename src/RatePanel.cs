/*
 * Handles a prompt asking whether the player likes the game. A like reveals the rating panel, a
 * dislike or dismissal closes the prompt, and rating opens the configured url first. Each step is
 * reported to analytics when that manager exists.
 */
using UnityEngine;

public class RatePanel : MonoBehaviour
{
    [SerializeField] private GameObject questionPanel;
    [SerializeField] private GameObject ratePanel;
    [SerializeField] private string url;

    public void Like()
    {
        questionPanel.SetActive(false);
        ratePanel.SetActive(true);

        if (AnalyticsManager.Instance)
        {
            AnalyticsManager.Instance.LikeGame(1);
        }
    }

    public void Dislike()
    {
        if (AnalyticsManager.Instance)
        {
            AnalyticsManager.Instance.LikeGame(0);
        }

        // A dislike takes the same path as a dismissal, so both hide the panel and load level 3.
        DontAskAgain();
    }

    public void Rate()
    {
        if (AnalyticsManager.Instance)
        {
            AnalyticsManager.Instance.RateButton();
        }
        Application.OpenURL(url);

        UIManager.Instance.HidePanel("Rate Base Panel");
        // Rating ends the same way as a dismissal: the panel is hidden and level 3 is loaded.
        GameController.Instance.LoadLevel(3);
    }

    public void DontAskAgain()
    {
        if (AnalyticsManager.Instance)
        {
            AnalyticsManager.Instance.CloseRatePanel();
        }

        UIManager.Instance.HidePanel("Rate Base Panel");
        GameController.Instance.LoadLevel(3);
    }
}
