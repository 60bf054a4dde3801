/*
 * Shows the profile's referral code in this object's text. It refreshes on start, on re-enable and
 * on each "sync_profile" object update, after binding that update into ProfileData.
 */
using Sfs2X.Entities.Data;
using UnityEngine;
using UnityEngine.UI;

public class ReferralCodeTextBinder : MonoBehaviour, IAnySFSObjectVarListener
{
    private Text _referralCodeText;

    private void Start()
    {
        _referralCodeText = GetComponent<Text>();
        Contexts.sharedInstance.network.CreateEntity().AddAnySFSObjectVarListener(this);
        SetValue();
    }

    private void OnEnable()
    {
        // The first OnEnable precedes Start, when the text isn't cached yet, so only later enables
        // refresh here.
        if (_referralCodeText != null)
        {
            SetValue();
        }
    }

    public void OnAnySFSObjectVar(NetworkEntity entity, string key, ISFSObject value)
    {
        // Only "sync_profile" updates are bound and displayed.
        if (!key.Equals("sync_profile")) return;
        ProfileData.Bind(value);
        SetValue();
    }

    private void SetValue()
    {
        if (ProfileData.Initialized)
        {
            _referralCodeText.text = ProfileData.ReferralCode;
        }
    }
}
