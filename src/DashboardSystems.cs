/*
 * Groups the dashboard scene's systems into one Entitas feature. They initialize, execute and tear
 * down in the order added.
 */
using Entitas.Unity;
using Sources.Systems.Common.Network;

public sealed class DashboardSystems : Feature
{
    public DashboardSystems(Contexts contexts) : base()
    {
        Add(new InitializeDashboardConnectionSystem(contexts));
        Add(new DisconnectedSystem(contexts));
        Add(new ObjectMessageSendSystem(contexts));
        Add(new NetworkEventSystems(contexts));
        Add(new DestroySystem(contexts));
        Add(new SFSCommonSystem(contexts));
        Add(new DashboardTearDownSystem(contexts));
    }
}
