/*
 * On teardown, destroys every network entity that carries any of the listed listener components,
 * so these listeners do not outlive the dashboard. The group is built in the constructor and read
 * once in TearDown.
 */
using Entitas;

internal class DashboardTearDownSystem : ITearDownSystem
{
    Contexts _contexts;
    readonly IGroup<NetworkEntity> _listners;

    public DashboardTearDownSystem(Contexts contexts)
    {
        _contexts = contexts;
        _listners = _contexts.network.GetGroup(NetworkMatcher.AnyOf(
            NetworkMatcher.AnyIntVarListener,
            NetworkMatcher.AnyDoubleVarListener,
            NetworkMatcher.AnySFSArrayVarListener,
            NetworkMatcher.AnySFSObjectVarListener,
            NetworkMatcher.AnyPingPongCommandListener,
            NetworkMatcher.AnyUserCountListener
        ));
    }

    public void TearDown()
    {
        foreach (var listner in _listners.GetEntities())
        {
            listner.Destroy();
        }
    }
}
