/// <summary>
/// A callback contract that passes a LudoEntity and a string value.
/// </summary>
public interface IAnyLudoRemaingOverListener
{
    void OnAnyLudoRemaingOver(LudoEntity entity, string value);
}
