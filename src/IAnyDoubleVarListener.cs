/// <summary>
/// A callback receiving a NetworkEntity, a variable name and its double value.
/// </summary>
public interface IAnyDoubleVarListener
{
    void OnAnyDoubleVar(NetworkEntity entity, string name, double value);
}
