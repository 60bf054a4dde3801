using System.Collections.Generic;
using Entitas;

public class DestroySystem : MultiReactiveSystem<IDestroyEntity, Contexts>
{
    public DestroySystem(Contexts contexts) : base(contexts) { }
    protected override void Execute(List<IDestroyEntity> entities)
    {
        // Each collected entity already passed Filter, so only entities still flagged for
        // destruction are destroyed here.
        foreach (var entity in entities)
            entity.Destroy();
    }

    protected override bool Filter(IDestroyEntity entity)
    {
        return entity.isDestroy;
    }

    /// <summary>
    /// One collector per context, so any entity marked Destroy in network, login, ludo, rummy,
    /// poker or tournament is removed by this single system.
    /// </summary>
    protected override ICollector[] GetTrigger(Contexts contexts)
    {
        return new ICollector[]
        {
            contexts.network.CreateCollector(NetworkMatcher.Destroy),
            contexts.login.CreateCollector(LoginMatcher.Destroy),
            contexts.ludo.CreateCollector(LudoMatcher.Destroy),
            contexts.rummy.CreateCollector(RummyMatcher.Destroy),
            contexts.poker.CreateCollector(PokerMatcher.Destroy),
            contexts.tournament.CreateCollector(TournamentMatcher.Destroy)
        };
    }
}
