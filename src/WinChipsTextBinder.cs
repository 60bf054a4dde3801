/*
 * Shows the win wallet balance with a rupee sign. It refreshes on Start, on enable and on
 * "sync_profile" updates, except pushed ones flagged collectable.
 */
using TMPro;
using UnityEngine;

public class WinChipsTextBinder : MonoBehaviour, IAnySFSObjectVarListener
{
    TextMeshProUGUI _chipsText;
    float _WinCoins;
    // Start is called before the first frame update
    void Start()
    {
        _chipsText = GetComponent<TextMeshProUGUI>();
        Contexts.sharedInstance.network.CreateEntity().AddAnySFSObjectVarListener(this);
        SetValue();
    }
    void OnEnable()
    {
        if (_chipsText != null)
            SetValue();
    }

    public void OnAnySFSObjectVar(NetworkEntity entity, string key, Sfs2X.Entities.Data.ISFSObject value)
    {
        // for pulling
        if (!key.Equals("sync_profile")) return;
        ProfileData.Bind(value);

        // for push event where animation will play
        if (value.GetBool("collectable")) return;

        // Reached only when the payload's collectable flag is false, so collectable pushes bind
        // the data but leave the shown amount as it was.
        SetValue();
    }

    void SetValue()
    {
        if (ProfileData.Initialized)
        {
            _WinCoins = ProfileData.WinWallet;
            // Example: a win wallet of 250 displays as "₹250".
            _chipsText.text = string.Format("₹{0}", _WinCoins);
        }
    }
}
