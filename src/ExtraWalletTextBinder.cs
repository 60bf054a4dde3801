/*
 * Shows ProfileData.ExtraAmount with a rupee sign in a TextMeshPro label. It refreshes on enable
 * and on each "sync_profile" network variable, except when that update is flagged collectable.
 */
using System;
using Sfs2X.Entities.Data;
using TMPro;
using UnityEngine;

public class ExtraWalletTextBinder : MonoBehaviour, IAnySFSObjectVarListener
{
    private TextMeshProUGUI _chipsText;

    private float _coins;

    void Start()
    {
        _chipsText = GetComponent<TextMeshProUGUI>();
        var anyVarEntity = Contexts.sharedInstance.network.CreateEntity();
        anyVarEntity.AddAnySFSObjectVarListener(this);
        SetValue();
    }

    private void OnEnable()
    {
        if (_chipsText != null)
            SetValue();
    }

    public void OnAnySFSObjectVar(NetworkEntity entity, string key, ISFSObject value)
    {
        if (!key.Equals("sync_profile"))
        {
            return;
        }

        ProfileData.Bind(value);

        // The profile is bound above, so only the label refresh is skipped.
        if (value.GetBool("collectable")) return; // Poping

        SetValue();
    }

    void SetValue()
    {
        if (ProfileData.Initialized)
        {
            _coins = ProfileData.ExtraAmount;
            _chipsText.text = $"₹{_coins}";
        }
    }
}
