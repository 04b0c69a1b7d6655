/*
 * Each frame, writes the shared HP and MaxHP values as whole numbers and lights a row of child
 * Image slots in proportion to the health left.
 */
using UnityEngine;
using UnityEngine.UI;

public class HealthUI : MonoBehaviour
{
    [SerializeField]
    private Text healthTxt;

    [SerializeField]
    private Text maxHealthTxt;

    [SerializeField]
    private HP hp;

    [SerializeField]
    private MaxHP maxHP;

    [SerializeField]
    private Image[] slots;

    private float fraction;

    private int index;

    private void Awake()
    {
        // Slots are every Image under this object, which can include its own Image, and the
        // Inspector array is replaced.
        slots = GetComponentsInChildren<Image>();
    }

    private void Update()
    {
        int currentHealth = (int)hp.value;
        int maxHealth = (int)maxHP.value;

        if (currentHealth < 0)
            currentHealth = 0;

        healthTxt.text = currentHealth.ToString();
        maxHealthTxt.text = maxHealth.ToString();

        fraction = hp.value / maxHP.value;

        // Health is shown in tenths. Example: 47 of 100 gives fraction 0.47 and index 5, so slots
        // 0 to 4 are opaque and the rest are at 0.3 alpha.
        index = Mathf.RoundToInt(10f * fraction);

        for (int i = 0; i < slots.Length; i++)
        {
            if (i <= index - 1)
            {
                Color col = Color.white;
                col.a = 1;
                slots[i].color = col;
            }
            else
            {
                Color col = Color.white;
                col.a = 0.3f;
                slots[i].color = col;
            }

            if (hp.value == 0f)
            {
                Color col = Color.white;
                col.a = 0.3f;
                slots[i].color = col;
            }
        }
    }
}
