/*
 * Deactivates its own game object whenever AddCredit is called.
 */
using UnityEngine;

public class CreditAnimation : MonoBehaviour
{
    public void AddCredit()
    {
        gameObject.SetActive(false);
    }
}
