/*
 * Relays the shown and hidden events of the UIScreen named screenName through this component's own
 * events; Subscribe looks that screen up through UIManager.Instance, so the instance must already
 * be in place.
 */
using UnityEngine;

public class ScreenSubscriber : MonoBehaviour
{
    public delegate void ScreenAction();
    public event ScreenAction OnScreenShown;
    public event ScreenAction OnScreenHide;
    [SerializeField] private string screenName;
    public void Subscribe()
    {
        UIScreen uiScreen = UIManager.Instance.GetUIScreen(screenName);
        uiScreen.OnScreenShown += ScreenShown;
        uiScreen.OnScreenHide += ScreenHide;
    }

    public void ScreenShown()
    {
        if (OnScreenShown != null)
            OnScreenShown();
    }
    public void ScreenHide()
    {
        if (OnScreenHide != null)
            OnScreenHide();
    }
}
