/// <summary>
/// Add, replace or remove a float-valued chips component on an entity, with a presence check.
/// </summary>
public interface IPlayerChipsEntity
{
    PlayerChipsComponent playerChips { get; }
    bool hasPlayerChips { get; }

    void AddPlayerChips(float newValue);
    void ReplacePlayerChips(float newValue);
    void RemovePlayerChips();
}
