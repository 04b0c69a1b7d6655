/*
 * Caches this object's Text in Awake; subclasses fill in Display to write to it.
 */
using UnityEngine;
using UnityEngine.UI;

public class UIText : MonoBehaviour
{
    protected Text text;

    private void Awake()
    {
        text = GetComponent<Text>();
    }

    public virtual void Display()
    {
        
    }
}
