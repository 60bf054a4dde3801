/// <summary>
/// A single callback receiving only the RummyEntity concerned, with no value.
/// </summary>
public interface IAnyDeclaringListener
{
    void OnAnyDeclaring(RummyEntity entity);
}
