/// <summary>
/// Serializable player record of identity, coins, points and profile URL.
/// </summary>
[System.Serializable]
public class PlayerDetailsVM
{
    public long id;
    public string userName;
    public string firebaseUserId;
    public int coins;
    public int points;
    public string profileUrl;
}
