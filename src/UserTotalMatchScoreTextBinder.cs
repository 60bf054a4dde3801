/*
 * Keeps a label showing the profile's total match count. It refreshes on Start, on enable and
 * after each "sync_profile" object var rebinds ProfileData.
 */
using TMPro;
using UnityEngine;

public class UserTotalMatchScoreTextBinder : MonoBehaviour, IAnySFSObjectVarListener
{
    TextMeshProUGUI _totalMatchText;
    // Start is called before the first frame update
    void Start()
    {
        _totalMatchText = GetComponent<TextMeshProUGUI>();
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
        // Null before Start, which Unity runs after the first OnEnable, so that first refresh does
        // nothing.
        if (_totalMatchText != null)
        {
            _totalMatchText.text = ProfileData.TotalMatch.ToString();
        }
    }
}
