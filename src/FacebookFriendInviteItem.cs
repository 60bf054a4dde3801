/*
 * Fills one invite row from a dictionary with "name" and "id" entries and makes its button pass
 * that id to the given callback.
 */
using System;
using System.Collections.Generic;
using TMPro;
using UnityEngine;
using UnityEngine.UI;

public class FacebookFriendInviteItem : MonoBehaviour
{
    public NetworkRawImage profilePicImage;
    public TextMeshProUGUI nameText;
    public Button inviteButton;

    public void Bind(Dictionary<string, object> data, Action<string> onInviteClick)
    {
        String name = data["name"] as String;
        nameText.text = name;
        String friendId = data["id"] as String;
        // Old listeners are dropped first, so a rebound row invokes only the latest callback.
        inviteButton.onClick.RemoveAllListeners();
        inviteButton.onClick.AddListener(() =>
        {
            onInviteClick(friendId);
        });
    }
}
