/// <summary>
/// Add, replace or remove a string-valued cards component on an entity, with a presence check.
/// </summary>
public interface IPlayerCardsEntity
{
    PlayerCardsComponent playerCards { get; }
    bool hasPlayerCards { get; }

    void AddPlayerCards(string newValue);
    void ReplacePlayerCards(string newValue);
    void RemovePlayerCards();
}
