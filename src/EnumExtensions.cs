using System;
using System.ComponentModel;

public static class EnumExtensions
{
    /// <summary>
    /// The [Description] text of the member, or the member name when it has none; for CommandType
    /// this is the command string, e.g. "control.unlock_item".
    /// </summary>
    public static string GetDescription(this Enum value)
    {
        var field = value.GetType().GetField(value.ToString());
        var attribute = field == null
            ? null
            : (DescriptionAttribute)Attribute.GetCustomAttribute(field, typeof(DescriptionAttribute));
        return attribute == null ? value.ToString() : attribute.Description;
    }

    /// <summary>
    /// The description without its prefix up to the last dot: "control.unlock_item" gives
    /// "unlock_item", the key the server answers with, and "The Lobby" stays as it is.
    /// </summary>
    public static string GetName(this Enum value)
    {
        var description = value.GetDescription();
        var dot = description.LastIndexOf('.');
        return dot < 0 ? description : description.Substring(dot + 1);
    }
}
