/*
 * Declares the poker context's data components. Entitas code generation turns each into entity
 * members such as hasX and ReplaceX, or an isMainWinner flag for the empty MainWinner. Unique
 * components become single values on the context, and Event components generate listener
 * interfaces.
 */
using System.Collections.Generic;
using Entitas;
using Entitas.CodeGeneration.Attributes;

namespace Poker
{
    [Poker] public class SmallBlindComponent : IComponent                                               { public float Value { get; set; } }
    [Poker] public class BigBlindComponent : IComponent                                                 { public float Value { get; set; } }
    [Poker, Unique] public class RefsComponent : IComponent                                             { public Refs Value { get; set; } }
    /// <summary>
    /// Any-target event: RaiseHandler implements its listener and rebuilds the raise slider
    /// whenever this value changes.
    /// </summary>
    [Poker, Event(EventTarget.Any)] public class CurrentBetComponent : IComponent                       { public int Value { get; set; } }
    [Poker, Event(EventTarget.Self)] public class PendingBetComponent : IComponent                      { public int Value { get; set; } }
    /// <summary>
    /// Float amount written by InputManager (0) and by RaiseHandler (the chosen raise), and read
    /// when a bet string is built.
    /// </summary>
    [Poker, Unique] public class SelectedBetComponent : IComponent                                      { public float Value { get; set; } }
    [Poker] public class PlayerViewComponent : IComponent                                               { public PlayerViewHolder Value { get; set; } }
    [Poker] public class SidePotComponent : IComponent                                                  { public int Value; }
    [Poker] public class RoundComponent : IComponent                                                    { public int Value; }
    [Poker] public class CardShowCommandComponent : IComponent                                          { public string value; public int hideAfter; }
    /// <summary>
    /// Empty, so it only marks an entity.
    /// </summary>
    [Poker] public class MainWinnerComponent : IComponent                                               { }
    [Poker] public class CommunityCardsComponent : IComponent                                           { public string Value { get; set; } }
    [Poker] public class WinningAmountsComponent : IComponent                                           { public List<PotWin> Value; }
}
