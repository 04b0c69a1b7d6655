/*
 * Runs a car shop carousel: Shop pages through ItemShop entries by hiding the current one and
 * showing its neighbour, then sets the buy, select and selected controls from the purchase and
 * selection state saved in PlayerStats. Cars after the first stay behind a lock panel until
 * LastUnlockedLevel reaches 5. Buying spends credits through ScoreManager and records ownership by
 * item index.
 */
using UnityEngine;
using UnityEngine.UI;

public class ItemShop : MonoBehaviour
{
    public string name;
    public int index;
    public int price;
    public bool wasBought;

    public void Show()
    {
        gameObject.SetActive(true);
    }

    public void Hide()
    {
        gameObject.SetActive(false);
    }

    /// <summary>
    /// Refreshes wasBought from the saved "Car N bought" flag for this index instead of using the
    /// serialized value.
    /// </summary>
    public bool WasBought()
    {
        wasBought = PlayerStats.IsCarBought(index);
        return wasBought;
    }
}
public class Shop : MonoBehaviour
{
    [SerializeField] private ItemShop[] items;
    [SerializeField] private GameObject nextBtn;
    [SerializeField] private GameObject prevBtn;
    [SerializeField] private Text priceText;
    [SerializeField] private GameObject buyBtn;
    [SerializeField] private GameObject selectBtn;
    [SerializeField] private GameObject selected;
    [SerializeField] private GameObject lockPanel;
    private int currentItemIndex = 0;

    private void Start()
    {
        // The first car is always owned, and a missing SelectedCar key reads as 0, so it is also
        // the default choice.
        PlayerStats.BuyCar(0);
        if (PlayerStats.SelectedCar == 0)
        {
            PlayerStats.SelectedCar = 0;
        }
    }

    public void NextItem()
    {
        // The next button hides once the last item is reached; moving right always re-enables the
        // previous button.
        if (currentItemIndex<items.Length-1)
        {
            ShowItem(true);
            if (currentItemIndex == items.Length-1)
            {
                nextBtn.SetActive(false);
            }

        }

        if (!prevBtn.activeSelf)
        {
            prevBtn.SetActive(true);
        }
    }

    public void PreviousItem()
    {
        if (currentItemIndex > 0)
        {
            ShowItem(false);
            if (currentItemIndex == 0)
            {
                prevBtn.SetActive(false);
            }
        }
        

        if (!nextBtn.activeSelf)
        {
            nextBtn.SetActive(true);
        }
    }

    private void ShowItem(bool right)
    {
        items[currentItemIndex].Hide();
        if (right)
        {
            currentItemIndex++;
        }
        else
        {
            currentItemIndex--;
        }

        ItemShop currentItem = items[currentItemIndex];
        currentItem.Show();

        // Example: with LastUnlockedLevel at 3, any index above 0 shows the lock panel and hides
        // all three purchase controls.
        if (currentItemIndex > 0 && PlayerStats.LastUnlockedLevel < 5)
        {
            lockPanel.SetActive(true);
            
            buyBtn.SetActive(false);
            selected.SetActive(false);
            selectBtn.SetActive(false);
            return;
        }else
            lockPanel.SetActive(false);

        // Owned items show either the selected badge or a select button; unowned ones show the buy
        // button with their price.
        if (currentItem.WasBought())
        {
            buyBtn.SetActive(false);
            if (PlayerStats.SelectedCar == currentItemIndex)
            {
                selectBtn.SetActive(false);
                selected.SetActive(true);
            }
            else
            {
                selected.SetActive(false);
                selectBtn.SetActive(true);
            }

        }
        else
        {
            selectBtn.SetActive(false);
            selected.SetActive(false);
            buyBtn.SetActive(true);
            priceText.text = currentItem.price.ToString();
        }
      
    }

    public void Buy()
    {
        // Cars are identified by their position in items, which is also the index passed to BuyCar
        // and stored as SelectedCar.
        if (items[currentItemIndex].price<=PlayerStats.TotalCredits)
        {
            ScoreManager.Instance.RemoveCredits(items[currentItemIndex].price);
            buyBtn.SetActive(false);
            selectBtn.SetActive(true);
            PlayerStats.BuyCar(currentItemIndex);
            
            
        }
    }

    public void Select()
    {
        PlayerStats.SelectedCar = currentItemIndex;
        selectBtn.SetActive(false);
        selected.SetActive(true);
    }
}
