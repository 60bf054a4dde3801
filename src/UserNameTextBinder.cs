/*
 * Keeps a label showing the profile display name. It refreshes on Start, on enable and on every
 * "sync_profile" object var, after rebinding ProfileData from it.
 */
using TMPro;
using UnityEngine;

public class UserNameTextBinder : MonoBehaviour, IAnySFSObjectVarListener
{
    TextMeshProUGUI _nameText;
    // Start is called before the first frame update
    void Start()
    {
        _nameText = GetComponent<TextMeshProUGUI>();
        Contexts.sharedInstance.network.CreateEntity().AddAnySFSObjectVarListener(this);
        SetValue();
    }

    void OnEnable()
    {
        SetValue();
    }

    public void OnAnySFSObjectVar(NetworkEntity entity, string key, Sfs2X.Entities.Data.ISFSObject value)
    {
        // for pulling
        if (!key.Equals("sync_profile")) return;
        ProfileData.Bind(value);
        SetValue();
    }

    void SetValue()
    {
        // This also waits for ProfileData.Initialized, so the label keeps its scene text until a
        // profile has been bound.
        if (_nameText != null && ProfileData.Initialized)
        {
            _nameText.text = ProfileData.DisplayName;
        }
    }
}
