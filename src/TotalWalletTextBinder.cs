/*
 * Shows the profile's total wallet amount with a rupee sign. It refreshes on start, on re-enable
 * and on "sync_profile" updates.
 */
using Sfs2X.Entities.Data;
using TMPro;
using UnityEngine;

public class TotalWalletTextBinder : MonoBehaviour, IAnySFSObjectVarListener
{
    private TextMeshProUGUI _chipsText;
    private float _coins;

    private void Start()
    {
        _chipsText = GetComponent<TextMeshProUGUI>();
        Contexts.sharedInstance.network.CreateEntity().AddAnySFSObjectVarListener(this);
        SetValue();
    }

    private void OnEnable()
    {
        if (_chipsText != null)
        {
            SetValue();
        }
    }

    public void OnAnySFSObjectVar(NetworkEntity entity, string key, ISFSObject value)
    {
        if (!key.Equals("sync_profile")) return;
        ProfileData.Bind(value);
        // The profile is always bound, but the label refreshes only when "collectable" is false.
        // Otherwise it keeps the old amount until the next enable or sync.
        if (!value.GetBool("collectable")) SetValue();
    }

    private void SetValue()
    {
        if (ProfileData.Initialized)
        {
            _coins = ProfileData.TotalWalletAmount;
            // Uses the float's default formatting; for example, 1250.5 shows as "₹1250.5".
            _chipsText.text = string.Format("₹{0}", _coins);
        }
    }
}
