/*
 * Shows or hides a panel by switching its GameObject's active state.
 */
using UnityEngine;

public class UIPanel : MonoBehaviour 
{
    public void Show()
    {
        gameObject.SetActive(true);
    }

    public void Hide()
    {
        gameObject.SetActive(false);
    }

}
