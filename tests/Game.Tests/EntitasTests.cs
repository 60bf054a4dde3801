/*
 * Tests two behaviours of the Entitas replacement. A unique player-id index returns one entity per
 * id, rejects a second entity with the same id, and forgets all ids on Contexts.Reset. A
 * player-name event carries a later name change to the panel linked to that entity when the event
 * systems execute.
 */
using Entitas;
using UnityEngine;
using Xunit;

// The Entitas replacement as Contexts.cs and the generated Ludo code use it.
public class EntitasTests
{
    [Fact]
    public void PlayerIdIndexFindsOnePlayerPerIdUntilTheContextsReset()
    {
        var contexts = new Contexts();
        var ravi = contexts.ludo.CreateEntity();
        ravi.AddPlayerId("ravi");

        Assert.Same(ravi, contexts.ludo.GetEntityWithPlayerId("ravi"));
        // InitializeNetworkSystem.IsPlayerEntityExist counts on null for an unknown id.
        Assert.Null(contexts.ludo.GetEntityWithPlayerId("asha"));
        // The id index is unique, so adding an id that another entity already holds throws rather
        // than replacing that entity.
        Assert.Throws<EntitasException>(() => contexts.ludo.CreateEntity().AddPlayerId("ravi"));

        // A new game after Contexts.Reset indexes the same id again.
        contexts.Reset();
        Assert.Null(contexts.ludo.GetEntityWithPlayerId("ravi"));
        var again = contexts.ludo.CreateEntity();
        again.AddPlayerId("ravi");
        Assert.Same(again, contexts.ludo.GetEntityWithPlayerId("ravi"));
    }

    [Fact]
    public void PlayerNameEventReachesTheLinkedPlayerPanel()
    {
        EngineHost.Reset();
        var contexts = new Contexts();
        var events = new LudoEventSystems(contexts);
        var panel = new GameObject("Player").AddComponent<LudoPlayerViewHolder>();
        var player = contexts.ludo.CreateEntity();
        player.AddPlayerId("ravi");
        player.AddPlayerName("Ravi");

        panel.Link(player);
        Assert.Equal("Ravi", panel.userName.text);

        player.ReplacePlayerName("Ravi K");
        // This entity is not linked to the panel, and the assert below shows that its name does
        // not reach the panel.
        contexts.ludo.CreateEntity().AddPlayerName("not linked");
        events.Execute();
        Assert.Equal("Ravi K", panel.userName.text);
    }
}
