/// <summary>
/// A contract for objects that bind themselves to an Entitas entity through Link.
/// </summary>
public interface IView
{
    void Link(Entitas.IEntity entity);
}
