/*
 * On tap, plays the shared click sound, then opens url.
 */
using UnityEngine;

public class UrlBtn : UIButton
{
    [SerializeField] private string url;
    protected override void Tap()
    {
        base.Tap();
        Application.OpenURL(url);
    }

}
