/*
 * Drives one shop entry's button from LudoShop state. The entry shows a selected label, a "Select"
 * button if owned, or an "Unlock" button otherwise, and redraws on enable and on every
 * LudoShop.OnUpdate.
 */
using TMPro;
using UnityEngine;
using UnityEngine.UI;

public class LudoShopItem : MonoBehaviour
{
    public LudoShop ludoShop;
    public GameObject button;
    public GameObject selectedText;
    public TextMeshProUGUI buttonText;
    public string inventoryId;
    public string inventoryCategory;
    public bool freeWithGame;
    public int price;
    public bool defaultSelected;

    private void Start()
    {
        // Subscription happens in Start, after the first OnEnable has already drawn the item once.
        ludoShop.OnUpdate += OnUpdate;
    }

    private void OnEnable()
    {
        OnUpdate();
    }

    private void OnUpdate()
    {
        // IsSelected can write PlayerPrefs for a free or default item, so this check may itself
        // select the item.
        if (ludoShop.IsSelected(inventoryCategory, inventoryId, freeWithGame, defaultSelected))
        {
            Debug.Log(inventoryId + " Selected");
            button.SetActive(false);
            selectedText.SetActive(true);
        }
        else if (ludoShop.IsPurchased(inventoryCategory, inventoryId, freeWithGame))
        {
            Debug.Log(inventoryId + " Purchased");
            button.SetActive(true);
            buttonText.text = "Select";
            selectedText.SetActive(false);
        }
        else
        {
            Debug.Log(inventoryId + " Not Purchased");
            button.SetActive(true);
            buttonText.text = "Unlock";
            selectedText.SetActive(false);
        }
    }

    public void OnButtonClick()
    {
        ludoShop.ItemClick(inventoryCategory, inventoryId, freeWithGame, price);
    }
}
