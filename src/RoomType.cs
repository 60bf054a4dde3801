using System.ComponentModel;

/// <summary>
/// Server rooms addressed by name; the Description text is the room name (see GetName).
/// </summary>
public enum RoomType
{
    [Description("The Lobby")]
    TheLobby
}
