/*
 * Keeps shop selections and purchases in PlayerPrefs. The selected item id is stored under the
 * category key, and a purchase flag of 1 under the category concatenated with the id. Clicking an
 * owned item selects it. Clicking any other item checks the wallet and sends an UnlockItem
 * request. The server's UnlockItem reply, arriving through OnAnySFSObjectVar, records the purchase
 * and fires OnUpdate so items redraw.
 */
using Sfs2X.Entities.Data;
using UnityEngine;
using UnityEngine.Events;

public class LudoShop : MonoBehaviour, IAnySFSObjectVarListener
{
    public UnityAction OnUpdate;
    public GameObject notEnoughChipsPanel;

    private void Start()
    {
        var anyVarEntity = Contexts.sharedInstance.network.CreateEntity();
        anyVarEntity.AddAnySFSObjectVarListener(this);
    }

    /// <summary>
    /// When nothing is stored for the category, the first defaultSelected item asked becomes
    /// selected. Failing that, the first free item asked is selected and marked purchased. Because
    /// of this, the order in which items call this method decides the initial choice.
    /// </summary>
    public bool IsSelected(string inventoryCategory, string inventoryId, bool isFree, bool defaultSelected)
    {
        var selectedItemId = PlayerPrefs.GetString(inventoryCategory);

        if (string.IsNullOrWhiteSpace(selectedItemId) && defaultSelected)
        {
            PlayerPrefs.SetString(inventoryCategory, inventoryId);
            return true;
        }

        if (!string.IsNullOrWhiteSpace(selectedItemId))
        {
            return selectedItemId == inventoryId;
        }

        if (!isFree)
        {
            return false;
        }

        PlayerPrefs.SetString(inventoryCategory, inventoryId);
        // For example, category "dice" and id "red" flag the key "dicered".
        PlayerPrefs.SetInt(inventoryCategory + inventoryId, 1);
        return true;
    }

    public bool IsPurchased(string inventoryCategory, string inventoryId, bool free)
    {
        if (free)
        {
            return true;
        }

        return PlayerPrefs.GetInt(inventoryCategory + inventoryId, 0) == 1;
    }

    public void ItemClick(string inventoryCategory, string inventoryId, bool free, int price)
    {
        if (IsPurchased(inventoryCategory, inventoryId, free))
        {
            AudioService.Singleton.Play(SoundType.CharacterSelect);
            Toast.Instance.ShowSuccess(inventoryId + " Has been selected");
            SetSelected(inventoryCategory, inventoryId);
            return;
        }
        
        AudioService.Singleton.Play(SoundType.ButtonClick);
        Purchase(inventoryCategory, inventoryId, price);
    }

    private void Purchase(string inventoryCategory, string inventoryId, int price)
    {
        // This is only a local check against the cached wallet; the server reply decides the
        // outcome.
        if (ProfileData.MainWallet < price)
        {
            AudioService.Singleton.Play(SoundType.PopUpOpen);
            notEnoughChipsPanel.SetActive(true);
            return;
        }

        var sfsObject = new SFSObject();
        sfsObject.PutInt("coins", price);
        sfsObject.PutUtfString("category", inventoryCategory);
        sfsObject.PutUtfString("subcategory", inventoryId);
        NetworkEntityService.Singleton.CreateObjectMessageEntity(CommandType.UnlockItem, sfsObject);
        // The loading overlay stays up until OnAnySFSObjectVar receives the UnlockItem reply.
        Loading.Instance.Show();
    }

    private void SetSelected(string inventoryCategory, string inventoryId)
    {
        PlayerPrefs.SetString(inventoryCategory, inventoryId);
        OnUpdate?.Invoke();
    }

    public void OnCantWaitButtonClick()
    {
        // Open mail
        var url = SingletonScriptableObject<GameConstants>.Instance.MailTo;
        Application.OpenURL(url);
    }

    public void OnAnySFSObjectVar(NetworkEntity entity, string key, ISFSObject value)
    {
        if (key != CommandType.UnlockItem.GetName())
        {
            return;
        }
        Loading.Instance.Hide();
        if (value.ContainsKey("fail"))
        {
            Toast.Instance.ShowError("Some thing went wrong!");
            return;
        }
        
        // The purchase key comes from the reply's category and subcategory, not from the clicked
        // item. Buying only marks the item as owned; it is not selected.
        var category = value.GetUtfString("category");
        var subCategory = value.GetUtfString("subcategory");
        PlayerPrefs.SetInt(category + subCategory, 1);
        OnUpdate?.Invoke();
        Toast.Instance.ShowSuccess(subCategory + " Has been successfully purchased");
    }
}
