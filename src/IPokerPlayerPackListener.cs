/// <summary>
/// A callback that receives only the PokerEntity concerned, with no value.
/// </summary>
public interface IPokerPlayerPackListener
{
    void OnPlayerPack(PokerEntity entity);
}
