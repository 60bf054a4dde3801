/*
 * Keeps a label showing the profile's won match count. It refreshes on Start, on enable and after
 * each "sync_profile" object var rebinds ProfileData.
 */
using TMPro;
using UnityEngine;

public class UserWonMatchScoreTextBinder : MonoBehaviour, IAnySFSObjectVarListener
{
    TextMeshProUGUI _wonMatchText;
    // Start is called before the first frame update
    void Start()
    {
        _wonMatchText = GetComponent<TextMeshProUGUI>();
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
        // Null before Start, which Unity runs after the first OnEnable, so the first refresh
        // leaves the label unchanged.
        if (_wonMatchText != null)
        {
            Debug.LogError("Won Match :::::: " + ProfileData.WinMatch.ToString());
            _wonMatchText.text = ProfileData.WinMatch.ToString();
        }
    }
}
