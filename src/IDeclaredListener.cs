/// <summary>
/// A single callback receiving the RummyEntity concerned, with no extra value.
/// </summary>
public interface IDeclaredListener
{
    void OnDeclared(RummyEntity entity);
}
