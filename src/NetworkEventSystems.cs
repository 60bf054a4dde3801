/// <summary>
/// Groups six event systems, for double, int, ping-pong command, SFS array, SFS object and
/// user-count changes, into one feature that runs them in this order.
/// </summary>
public sealed class NetworkEventSystems : Feature
{
    public NetworkEventSystems(Contexts contexts)
    {

        Add(new AnyDoubleVarEventSystem(contexts));
        Add(new AnyIntVarEventSystem(contexts));
        Add(new AnyPingPongCommandEventSystem(contexts));
        Add(new AnySFSArrayVarEventSystem(contexts));
        Add(new AnySFSObjectVarEventSystem(contexts));
        Add(new AnyUserCountEventSystem(contexts));
    }
}
