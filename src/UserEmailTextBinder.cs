/*
 * Keeps an input field showing the profile email. It refreshes on Start and on each enable, and
 * registers a network listener that rebinds ProfileData and refreshes whenever a "sync_profile"
 * object var arrives.
 */
using TMPro;
using UnityEngine;

public class UserEmailTextBinder : MonoBehaviour, IAnySFSObjectVarListener
{
    TMP_InputField _mailText;

    // Start is called before the first frame update
    void Start()
    {
        _mailText = GetComponent<TMP_InputField>();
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
        // Null until Start runs, and Start comes after the first OnEnable.
        if (_mailText != null)
        {
            _mailText.text = ProfileData.EmailID;
        }
    }
}
