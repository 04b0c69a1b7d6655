/*
 * Rewrites the saved credit total each frame, zero-padded to three digits.
 */
using UnityEngine;
using UnityEngine.UI;

public class TotalCreditsText : UIText
{
    private void Update()
    {
        Display();
    }

    public override void Display()
    {
        text.text = PlayerStats.TotalCredits.ToString("D3");
    }
}
