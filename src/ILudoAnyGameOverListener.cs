/// <summary>
/// A single callback receiving only the LudoEntity concerned, with no value.
/// </summary>
public interface ILudoAnyGameOverListener
{
    void OnAnyGameOver(LudoEntity entity);
}
