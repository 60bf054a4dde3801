/*
 * Sends emoji and chat messages to the game server and shows incoming ones over the sending
 * player's seat. Start builds one button per emoji prefab. Clicking a button, or calling
 * SendMessage for typed text, sends an SFSObject with an isTextEmoji flag through
 * NetworkEntityService as CommandType.SendEmoji. ShowEmoji reads the same keys from incoming data.
 * It either floats a picture emoji up from the sender's profile picture or shows the text in the
 * sender's message popup for four seconds. The emoji id travels as the prefab name, so sender and
 * receiver must share the same prefab names.
 */
using DG.Tweening;
using Sfs2X.Entities.Data;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;

public class EmojiManager : MonoBehaviour
{
    /// <summary>
    /// Assigned in Awake without a check, so the last EmojiManager to wake becomes the instance.
    /// </summary>
    public static EmojiManager Instance;

    public List<GameObject> emojiPrefabs;
    public int emojiDuration = 2;
    public Ease emojiEase = Ease.OutQuart;
    public Transform emojiContent;
    public Transform emojiSpawnPosition;
    public InputField inputMessage;
    public UnityEvent onMessageSend;
    public UnityEvent onEmojiSend;

    /// <summary>
    /// One hide timer per message popup, keyed by the popup object, so a newer message can stop the
    /// older timer.
    /// </summary>
    Dictionary<GameObject, Coroutine> _textEmojiCoroutines = new Dictionary<GameObject, Coroutine>();

    private void Start()
    {
        // Adding listener to each emoji button
        emojiPrefabs.ForEach(prefab =>
        {
            GameObject emoji = Instantiate(prefab, emojiContent, false);
            // Instantiate adds a "(Clone)" suffix; restoring the prefab name makes the sent
            // emojiId match a prefab name in ShowEmoji's lookup.
            emoji.name = prefab.name;

            emoji.GetComponent<Button>().onClick.AddListener(() =>
            {
                AudioService.Singleton.Play(SoundType.ButtonClick);
                var sfsObject = new SFSObject();
                sfsObject.PutBool("isTextEmoji", false);
                sfsObject.PutUtfString("emojiId", emoji.name);

                NetworkEntityService.Singleton.CreateObjectMessageEntity(CommandType.SendEmoji, sfsObject);

                onEmojiSend?.Invoke();
            });
        });
    }

    private void Awake()
    {
        Instance = this;
    }

    public void SendMessage()
    {
        // Empty or whitespace-only text shows an error and sends nothing, and the field keeps its
        // content.
        if (string.IsNullOrWhiteSpace(inputMessage.text))
        {
            Toast.Instance.ShowError("Enter message!");
            return;
        }

        AudioService.Singleton.Play(SoundType.ButtonClick);
        var sfsObject = new SFSObject();
        sfsObject.PutBool("isTextEmoji", true);
        sfsObject.PutUtfString("text", inputMessage.text);

        NetworkEntityService.Singleton.CreateObjectMessageEntity(CommandType.SendEmoji, sfsObject);

        // The field is cleared only after the message has been handed to the network service.
        inputMessage.text = "";
        onMessageSend?.Invoke();
    }

    public void ShowEmoji(ISFSObject data)
    {
        // Get Player Entity
        string username = data.GetUtfString("username");
        LudoEntity playerEntity = Contexts.sharedInstance.ludo.GetEntityWithPlayerId(username);
        // Data for a username with no matching Ludo entity is dropped without any message.
        if (playerEntity == null)
        {
            return;
        }

        ISFSObject sfsObject = data.GetSFSObject("data");

        if (!sfsObject.GetBool("isTextEmoji"))
        {
            string emojiId = sfsObject.GetUtfString("emojiId");
            GameObject emojiAnimation = emojiPrefabs.Find(x => x.name == emojiId);
            // An emojiId that matches no prefab name gives null from Find, and nothing is shown.
            if (!emojiAnimation)
            {
                return;
            }

            GameObject emoji = Instantiate(emojiAnimation, emojiSpawnPosition, false);
            emoji.transform.position = playerEntity.ludoPlayerView.value.profilePicImage.transform.position;
            emoji.transform.localScale = new Vector3(1.5f, 1.5f, 1.5f);

            // The emoji rises 1.2 units over emojiDuration seconds (2 by default), then destroys
            // itself.
            Vector3 endPos = emoji.transform.position + new Vector3(0, 1.2f, 0);
            emoji.transform.DOMove(endPos, emojiDuration).SetEase(emojiEase).OnComplete(() =>
            {
                Destroy(emoji);
            });
        }
        else
        {
            GameObject valueMessagePopup = playerEntity.ludoPlayerView.value.messagePopup;
            string message = sfsObject.GetUtfString("text");

            // Each sender's popup is timed on its own, so a newer message from the same sender
            // restarts its four-second window and other senders' popups still hide.
            if (_textEmojiCoroutines.TryGetValue(valueMessagePopup, out var textEmojiCoroutine))
            {
                StopCoroutine(textEmojiCoroutine);
            }
            _textEmojiCoroutines[valueMessagePopup] = StartCoroutine(ShowTextEmoji(valueMessagePopup, message));
        }
    }

    IEnumerator ShowTextEmoji(GameObject valueMessagePopup, string message)
    {
        valueMessagePopup.SetActive(true);
        valueMessagePopup.GetComponentInChildren<Text>().text = message;

        // The popup hides after four seconds unless a newer message for the same popup stopped
        // this coroutine first.
        yield return new WaitForSeconds(4f);
        valueMessagePopup.SetActive(false);
    }
}
