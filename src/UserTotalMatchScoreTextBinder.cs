using TMPro;
using UnityEngine;

public class UserTotalMatchScoreTextBinder : MonoBehaviour, IAnySFSObjectVarListener
{
    TextMeshProUGUI _nameText;
    // Start is called before the first frame update
    void Start()
    {
        _nameText = GetComponent<TextMeshProUGUI>();
        // Registers for profile pushes before the first draw.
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
        if (_nameText != null)
        {
            // Shows the total match count as a plain integer.
            _nameText.text = ProfileData.TotalMatch.ToString();
        }
    }
}
