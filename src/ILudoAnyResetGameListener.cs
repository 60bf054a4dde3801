/// <summary>
/// A single callback receiving only the LudoEntity concerned, with no extra value.
/// </summary>
public interface ILudoAnyResetGameListener
{
    void OnAnyResetGame(LudoEntity entity);
}
