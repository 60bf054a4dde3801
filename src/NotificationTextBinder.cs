/*
 * Shows the profile's notification count in a text field and turns on the badge only when the
 * count is above zero. It refreshes on start, on enable and on every "sync_profile" object update,
 * binding the update into ProfileData before reading from it.
 */
using Sfs2X.Entities.Data;
using TMPro;
using UnityEngine;

public class NotificationTextBinder : MonoBehaviour, IAnySFSObjectVarListener
{
    public TextMeshProUGUI _notificationCountText;

    public GameObject badgeObj;
   
    private int _notificationCount;

    private void Start()
    {
        // Registers this component as a listener on a newly created network entity.
        Contexts.sharedInstance.network.CreateEntity().AddAnySFSObjectVarListener(this);
        SetValue();
    }

    private void OnEnable()
    {
        if (_notificationCountText != null)
        {
            SetValue();
        }
    }

    public void OnAnySFSObjectVar(NetworkEntity entity, string key, ISFSObject value)
    {
        // Updates under any other key are ignored.
        if (!key.Equals("sync_profile")) return;
        ProfileData.Bind(value);
        SetValue();
    }

    private void SetValue()
    {
        // Until the profile has been bound at least once, the text and badge keep their current
        // state.
        if (ProfileData.Initialized)
        {
            _notificationCount = ProfileData.NotificationCount;
            _notificationCountText.text = _notificationCount.ToString();
            badgeObj.SetActive(_notificationCount>0);

        }
    }
}
