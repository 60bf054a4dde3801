/// <summary>
/// A callback receiving a NetworkEntity, a variable name and its integer value.
/// </summary>
public interface IAnyIntVarListener
{
    void OnAnyIntVar(NetworkEntity entity, string name, int value);
}
