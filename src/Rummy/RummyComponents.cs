/*
 * Declares the Rummy context's own components. Some are empty markers whose presence is the whole
 * signal. Others hold a single string, number, view, Transform or list, and two command types
 * carry a player id plus card strings. [Rummy] binds each type to the Rummy context, Unique marks
 * data meant for one entity, and Event asks Entitas for listener slots that RummyEntity exposes.
 * The holders after the namespace each keep a list of listener interfaces, which RummyEntity's add
 * and remove helpers fill and empty.
 */
using System;
using System.Collections.Generic;
using Entitas;
using Entitas.CodeGeneration.Attributes;
using Sfs2X.Entities.Data;
using Sfs2X.Entities.Variables;
using UnityEngine;

namespace Rummy {

/// <summary>
/// Has no fields, so RummyEntity sets it through the isCardRequested bool and can share one
/// instance across entities.
/// </summary>
[Rummy]
public class CardRequestedComponent : IComponent { }

/// <summary>
/// Unique means only one entity in the context is meant to hold the spawn Transform, though nothing
/// in RummyEntity's own methods checks that.
/// </summary>
[Rummy, Unique]
public class CardSpawnPositionComponent : IComponent { public Transform Value; }

/// <summary>
/// EventTarget.Self pairs this marker with the DeclaredListener slot, whose listeners sit on the
/// same entity.
/// </summary>
[Rummy, Event(EventTarget.Self)]
public class DeclaredComponent : IComponent { }

[Rummy]
public class DeclarerComponent : IComponent { }

/// <summary>
/// EventTarget.Any pairs this marker with the AnyDeclaringListener slot, so its listeners may live
/// on any entity.
/// </summary>
[Rummy, Event(EventTarget.Any)]
public class DeclaringComponent : IComponent { }

/// <summary>
/// RummyEntity fills both strings before adding the component, so a reaction to the add sees the
/// pair together.
/// </summary>
[Rummy]
public class DiscardCardCommandComponent : IComponent { public string PlayerId; public string Card; }

[Rummy]
public class DiscardHistoryComponent : IComponent { public string Value; }

[Rummy]
public class DiscardPileComponent : IComponent { public string Value; }

[Rummy]
public class DropAmountComponent : IComponent { public float Value; }

[Rummy]
public class HandHistoryComponent : IComponent { public string Value; }

[Rummy]
public class JokerCardComponent : IComponent { public string Value; }

[Rummy]
public class LastHandComponent : IComponent { public string Value; }

[Rummy, Event(EventTarget.Self)]
public class PlayerPointsComponent : IComponent { public int Value; }

[Rummy]
public class PlayerViewComponent : IComponent { public RummyPlayerView Value; }

[Rummy, Unique]
public class RefsComponent : IComponent { public Refs Value; }

/// <summary>
/// The list is held by reference, so changing its contents in place raises no event, while
/// ReplaceSelectedCards does.
/// </summary>
[Rummy, Unique, Event(EventTarget.Any)]
public class SelectedCardsComponent : IComponent { public List<CardView> Value; }

[Rummy]
public class TakeCardCommandComponent : IComponent { public string PlayerId; public string From; public string Card; }

[Rummy]
public class TurnArrangeCardsComponent : IComponent { }

[Rummy]
public class WinningAmountComponent : IComponent { public float Value; }

}

/// <summary>
/// These holders are declared outside namespace Rummy with a lowercase value field, matching how
/// RummyEntity names them unqualified and writes component.value.
/// </summary>
[Rummy]
public class RummyAnyDistributeCardListenerComponent : IComponent { public List<IRummyAnyDistributeCardListener> value; }

[Rummy]
public class RummyAnyGameOverListenerComponent : IComponent { public List<IRummyAnyGameOverListener> value; }

[Rummy]
public class RummyAnyGameStateListenerComponent : IComponent { public List<IRummyAnyGameStateListener> value; }

[Rummy]
public class RummyAnyHandIdListenerComponent : IComponent { public List<IRummyAnyHandIdListener> value; }

[Rummy]
public class RummyAnyPlayerSitOutListenerComponent : IComponent { public List<IRummyAnyPlayerSitOutListener> value; }

[Rummy]
public class RummyAnyResetGameListenerComponent : IComponent { public List<IRummyAnyResetGameListener> value; }

[Rummy]
public class RummyAnyRoomBootListenerComponent : IComponent { public List<IRummyAnyRoomBootListener> value; }

[Rummy]
public class RummyAnySlotListenerComponent : IComponent { public List<IRummyAnySlotListener> value; }

[Rummy]
public class RummyAnyStartCountDownListenerComponent : IComponent { public List<IRummyAnyStartCountDownListener> value; }

[Rummy]
public class RummyAnyTimeListenerComponent : IComponent { public List<IRummyAnyTimeListener> value; }

[Rummy]
public class RummyPlayerCardsListenerComponent : IComponent { public List<IRummyPlayerCardsListener> value; }

[Rummy]
public class RummyPlayerChipsListenerComponent : IComponent { public List<IRummyPlayerChipsListener> value; }

[Rummy]
public class RummyPlayerLastActionListenerComponent : IComponent { public List<IRummyPlayerLastActionListener> value; }

[Rummy]
public class RummyPlayerNameListenerComponent : IComponent { public List<IRummyPlayerNameListener> value; }

[Rummy]
public class RummyPlayerPackListenerComponent : IComponent { public List<IRummyPlayerPackListener> value; }

[Rummy]
public class RummyPlayerProfilePicListenerComponent : IComponent { public List<IRummyPlayerProfilePicListener> value; }
