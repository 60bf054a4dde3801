/// <summary>
/// Add, replace or remove a component holding a Cards value, and check whether it is present.
/// </summary>
public interface ICardsEntity
{
    CardsComponent cards { get; }
    bool hasCards { get; }

    void AddCards(Cards newValue);
    void ReplaceCards(Cards newValue);
    void RemoveCards();
}
