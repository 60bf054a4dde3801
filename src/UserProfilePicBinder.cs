using UnityEngine;

public class UserProfilePicBinder : MonoBehaviour, IAnySFSObjectVarListener
{
    NetworkRawImage _imgProfilePic;

    // Start is called before the first frame update
    void Start()
    {
        _imgProfilePic = GetComponent<NetworkRawImage>();
        // Registers for profile pushes before the first draw.
        Contexts.sharedInstance.network.CreateEntity().AddAnySFSObjectVarListener(this);
        SetValue();
    }

    void OnEnable()
    {
        // OnEnable runs before Start, so the image is only set once Start has fetched the
        // component.
        if (_imgProfilePic != null)
            SetValue();
    }

    public void OnAnySFSObjectVar(NetworkEntity entity, string key, Sfs2X.Entities.Data.ISFSObject value)
    {
        // for pulling
        if (!key.Equals("sync_profile")) return;
        ProfileData.Bind(value);
        SetValue();
    }

    // already sfs object parsed and we have direct profile data from here
    void SetValue()
    {
        _imgProfilePic.SetImageUrl(ProfileData.ProfilePic);
    }
}
