/*
 * A screen that listens to UIManager's OnSwitchedScreen once Initialize has run, activating itself
 * only when it is the screen named in the event, and raises OnScreenShown, or OnScreenHide from
 * Close.
 */
using UnityEngine;

public class UIScreen : MonoBehaviour
{
    public delegate void ScreenAction();

    public event ScreenAction OnScreenShown;
    public event ScreenAction OnScreenHide;

    public void Initialize()
    {
        gameObject.SetActive(true);
        UIManager.Instance.OnSwitchedScreen += Show;
        gameObject.SetActive(false);
    }
    
    public void Show(UIScreen uIScreen)
    {
        if (uIScreen==this)
        {
            gameObject.SetActive(true);
            if (OnScreenShown!=null)
                OnScreenShown();
        }
    }

    public void Close()
    {
        gameObject.SetActive(false);
        if (OnScreenHide!=null)
            OnScreenHide();
    }
}
