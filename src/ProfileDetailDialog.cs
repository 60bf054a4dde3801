/*
 * Each time the dialog is enabled, it requests a profile reload from the lobby room.
 */
using UnityEngine;

public class ProfileDetailDialog : MonoBehaviour
{
    private void OnEnable()
    {
        NetworkEntityService.Singleton.CreateObjectMessageEntity(CommandType.SyncProfileReload, roomName: RoomType.TheLobby.GetName());
    }
}
