namespace Tournament
{
    /// <summary>
    /// Player variables are applied before a leave of the local player is handled.
    /// </summary>
    public sealed class PlayerSystems : Feature
    {
        public PlayerSystems(Contexts contexts)
        {
            Add(new PlayerVariableSystem(contexts));
            Add(new PlayerLeaveSystem(contexts));
        }
    }
}
