/*
 * One seat on the private-room waiting screen. An empty seat wires its two share buttons to the
 * parent UIWaitPrivateRoom's share handlers. SetPlayer fills the seat with a player's name, hides
 * the button panel and removes those listeners; ResetPlayer clears the name and wires them again.
 */
using Ludo;
using TMPro;
using UnityEngine;
using UnityEngine.UI;

public class UIWaitPrivateRoomPlayer : MonoBehaviour
{
    public TextMeshProUGUI playerNameText;
    
    public NetworkRawImage imgProfilePic;
    
    public GameObject buttonsPanel;

    public Button addWhatsAppButton;
    public Button addFacebookButton;

    public UIWaitPrivateRoom parent;

    private Texture _defaultUserSprite;
    
    // Start is called before the first frame update
    void Start()
    {
        // Calling RemoveAllListeners before AddListener keeps one runtime handler per button, even
        // when both Start and ResetPlayer wire them. Listeners set in the inspector are not
        // removed by it.
        addWhatsAppButton.onClick.RemoveAllListeners();
        addWhatsAppButton.onClick.AddListener(() =>
        {
            parent.OnShareWhatsAppButtonClick();
        });

        addFacebookButton.onClick.RemoveAllListeners();
        addFacebookButton.onClick.AddListener(() =>
        {
            parent.OnShareFacebookButtonClick();
        });
    }

    public void SetPlayer(LudoEntity entity)
    {
        playerNameText.text = entity.playerName.value;

        buttonsPanel.SetActive(false);
        
        // An occupied seat's share buttons get no runtime handlers until ResetPlayer runs.
        addWhatsAppButton.onClick.RemoveAllListeners();
        addFacebookButton.onClick.RemoveAllListeners();
    }

    public void ResetPlayer()
    {
        // Clears the name and restores the same share wiring that Start sets up.
        playerNameText.text = "";
        addWhatsAppButton.onClick.RemoveAllListeners();
        addWhatsAppButton.onClick.AddListener(() =>
        {
            parent.OnShareWhatsAppButtonClick();
        });

        addFacebookButton.onClick.RemoveAllListeners();
        addFacebookButton.onClick.AddListener(() =>
        {
            parent.OnShareFacebookButtonClick();
        });
    }
}
