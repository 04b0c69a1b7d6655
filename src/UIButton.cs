/*
 * Base for UI buttons: Awake wires the Button's click to Tap, which plays the click sound;
 * subclasses override Tap and call base to keep that sound.
 */
using UnityEngine;
using UnityEngine.UI;

public class UIButton : MonoBehaviour
{
    protected Button btn;
    
    protected virtual void Awake()
    {
        btn = GetComponent<Button>();
        btn.onClick.AddListener(Tap);
    }

    public void Show()
    {
        gameObject.SetActive(true);
    }

    public void Hide()
    {
        gameObject.SetActive(false);
    }

    protected virtual void Tap()
    {
        AudioManager.Instance.PlaySound("btnClick");
    }
}
