using UnityEngine;

public class ProfileDetailDialog : MonoBehaviour
{
    private void OnEnable()
    {
        NetworkEntityService.Singleton.CreateObjectMessageEntity(CommandType.SyncProfileReload, room: RoomType.TheLobby.GetName());
    }
}
