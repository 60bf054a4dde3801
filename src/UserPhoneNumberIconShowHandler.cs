/*
 * Shows the phone edit icon while the profile has no full phone number, rechecking on Start, on
 * enable and on each "sync_profile" update.
 */
using TMPro;
using UnityEngine;
using UnityEngine.UI;

public class UserPhoneNumberIconShowHandler : MonoBehaviour, IAnySFSObjectVarListener
{
	public GameObject _editIcon;

	// Start is called before the first frame update
	void Start()
	{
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
        // Example: "98765 " trims to 5 characters, under 10, so the icon shows; a 10-digit number
        // hides it.
        _editIcon.SetActive(ProfileData.PhoneNumber.Trim().Length<10);
    }
}
