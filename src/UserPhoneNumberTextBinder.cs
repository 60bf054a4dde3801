/*
 * Keeps an input field showing the profile phone number. It refreshes on Start, on enable and
 * whenever a "sync_profile" object var rebinds ProfileData.
 */
using TMPro;
using UnityEngine;

public class UserPhoneNumberTextBinder : MonoBehaviour, IAnySFSObjectVarListener
{
    TMP_InputField _phoneNumberText;

    // Start is called before the first frame update
    void Start()
    {
        _phoneNumberText = GetComponent<TMP_InputField>();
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
        // The field is null before Start, and the text is only set once ProfileData reports it has
        // been initialised.
        if (_phoneNumberText != null && ProfileData.Initialized)
        {
            _phoneNumberText.text = ProfileData.PhoneNumber;
        }
    }
}
