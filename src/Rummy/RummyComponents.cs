using System;
using System.Collections.Generic;
using Entitas;
using Sfs2X.Entities.Data;
using Sfs2X.Entities.Variables;
using UnityEngine;

/// <summary>
/// Listener components hold a List of listeners. The entity's single-listener helpers edit this
/// list in place and then replace the component with it.
/// </summary>
[Game]
public class AnyDeclaringListenerComponent : IComponent { public List<IAnyDeclaringListener> value; }

[Game]
public class AnySelectedCardsListenerComponent : IComponent { public List<IAnySelectedCardsListener> value; }

[Game]
public class BootAmountSelectedComponent : IComponent { public float value; }

/// <summary>
/// Holds the clicked button as System.Enum, so any enum type fits and the value is boxed. Compare
/// with Equals or cast back, because == between two Enum references compares the references.
/// </summary>
[Game]
public class ButtonClickComponent : IComponent { public Enum value; }

[Game]
public class CardsComponent : IComponent { public Cards value; }

[Game]
public class DeclaredListenerComponent : IComponent { public List<IDeclaredListener> value; }

namespace Rummy {

/// <summary>
/// Flag component with no fields: its presence alone carries the state. Types in this namespace are
/// named with a Rummy. prefix inside RummyEntity.
/// </summary>
[Game]
public class CardRequestedComponent : IComponent { }

/// <summary>
/// Holds a reference to a scene Transform. Once its GameObject is destroyed, Unity makes the
/// reference compare equal to null while the component stays in place.
/// </summary>
[Game]
public class CardSpawnPositionComponent : IComponent { public Transform Value; }

[Game]
public class DeclaredComponent : IComponent { }

[Game]
public class DeclarerComponent : IComponent { }

[Game]
public class DeclaringComponent : IComponent { }

/// <summary>
/// Both fields are plain strings. The entity writes both on every add or replace.
/// </summary>
[Game]
public class DiscardCardCommandComponent : IComponent { public string PlayerId; public string Card; }

[Game]
public class DiscardHistoryComponent : IComponent { public string Value; }

[Game]
public class DiscardPileComponent : IComponent { public string Value; }

[Game]
public class DropAmountComponent : IComponent { public float Value; }

[Game]
public class HandHistoryComponent : IComponent { public string Value; }

[Game]
public class JokerCardComponent : IComponent { public string Value; }

[Game]
public class LastHandComponent : IComponent { public string Value; }

[Game]
public class PlayerPointsComponent : IComponent { public int Value; }

[Game]
public class PlayerViewComponent : IComponent { public RummyPlayerView Value; }

[Game]
public class RefsComponent : IComponent { public Refs Value; }

/// <summary>
/// The list is held by reference. Changing it in place raises no entity event; only replacing the
/// component does.
/// </summary>
[Game]
public class SelectedCardsComponent : IComponent { public List<CardView> Value; }

[Game]
public class TakeCardCommandComponent : IComponent { public string PlayerId; public string From; public string Card; }

[Game]
public class TurnArrangeCardsComponent : IComponent { }

[Game]
public class WinningAmountComponent : IComponent { public float Value; }

}

[Game]
public class DestroyComponent : IComponent { }

[Game]
public class DistributeCardComponent : IComponent { }

[Game]
public class GameOverComponent : IComponent { }

[Game]
public class GameRunningComponent : IComponent { }

[Game]
public class GameStateComponent : IComponent { public string value; }

[Game]
public class HandIdComponent : IComponent { public string value; }

[Game]
public class MySlotComponent : IComponent { public int value; }

/// <summary>
/// Holds an ISFSObject by reference, so later changes to that object show through this component.
/// </summary>
[Game]
public class NotificationComponent : IComponent { public ISFSObject value; }

[Game]
public class PlayerActiveComponent : IComponent { }

[Game]
public class PlayerCardsComponent : IComponent { public string value; }

/// <summary>
/// Chip amounts are float, so decimal amounts are approximate: 0.1f is stored as about 0.100000001.
/// The same holds for the boot, drop and winning amounts.
/// </summary>
[Game]
public class PlayerChipsComponent : IComponent { public float value; }

[Game]
public class PlayerComponent : IComponent { }

[Game]
public class PlayerDealerComponent : IComponent { }

[Game]
public class PlayerIdComponent : IComponent { public string Value; }

[Game]
public class PlayerLastActionComponent : IComponent { public string value; }

[Game]
public class PlayerNameComponent : IComponent { public string value; }

[Game]
public class PlayerPackComponent : IComponent { }

[Game]
public class PlayerPointsListenerComponent : IComponent { public List<IPlayerPointsListener> value; }

[Game]
public class PlayerProfilePicComponent : IComponent { public string Value; }

[Game]
public class PlayerSelfComponent : IComponent { }

[Game]
public class PlayerSitOutComponent : IComponent { }

[Game]
public class PlayerTurnComponent : IComponent { }

/// <summary>
/// Pairs a SmartFoxServer UserVariable with a user id kept in its own string field. The entity
/// always sets both fields together.
/// </summary>
[Game]
public class PlayerVariableComponent : IComponent {
    public string userId;
	public UserVariable value;
}

[Game]
public class ResetGameComponent : IComponent { }

/// <summary>
/// This isGameOver is a field of the command. It is independent of GameOverComponent, which is a
/// separate flag.
/// </summary>
[Game]
public class ResultDeclareCommandComponent : IComponent { public bool isGameOver; }

[Game]
public class RoomBootComponent : IComponent { public float value; }

[Game]
public class RoomComponent : IComponent { }

[Game]
public class RoomVariableComponent : IComponent { public RoomVariable value; }

[Game]
public class RummyAnyDistributeCardListenerComponent : IComponent { public List<IRummyAnyDistributeCardListener> value; }

[Game]
public class RummyAnyGameOverListenerComponent : IComponent { public List<IRummyAnyGameOverListener> value; }

[Game]
public class RummyAnyGameStateListenerComponent : IComponent { public List<IRummyAnyGameStateListener> value; }

[Game]
public class RummyAnyHandIdListenerComponent : IComponent { public List<IRummyAnyHandIdListener> value; }

[Game]
public class RummyAnyPlayerSitOutListenerComponent : IComponent { public List<IRummyAnyPlayerSitOutListener> value; }

[Game]
public class RummyAnyResetGameListenerComponent : IComponent { public List<IRummyAnyResetGameListener> value; }

[Game]
public class RummyAnyRoomBootListenerComponent : IComponent { public List<IRummyAnyRoomBootListener> value; }

[Game]
public class RummyAnySlotListenerComponent : IComponent { public List<IRummyAnySlotListener> value; }

[Game]
public class RummyAnyStartCountDownListenerComponent : IComponent { public List<IRummyAnyStartCountDownListener> value; }

[Game]
public class RummyAnyTimeListenerComponent : IComponent { public List<IRummyAnyTimeListener> value; }

/// <summary>
/// The component lies outside the Rummy namespace, while its value type RummyConfigs lies inside
/// it.
/// </summary>
[Game]
public class RummyConfigsComponent : IComponent { public Rummy.RummyConfigs value; }

[Game]
public class RummyPlayerCardsListenerComponent : IComponent { public List<IRummyPlayerCardsListener> value; }

[Game]
public class RummyPlayerChipsListenerComponent : IComponent { public List<IRummyPlayerChipsListener> value; }

[Game]
public class RummyPlayerLastActionListenerComponent : IComponent { public List<IRummyPlayerLastActionListener> value; }

[Game]
public class RummyPlayerNameListenerComponent : IComponent { public List<IRummyPlayerNameListener> value; }

[Game]
public class RummyPlayerPackListenerComponent : IComponent { public List<IRummyPlayerPackListener> value; }

[Game]
public class RummyPlayerProfilePicListenerComponent : IComponent { public List<IRummyPlayerProfilePicListener> value; }

[Game]
public class SlotComponent : IComponent { public int value; }

[Game]
public class StartCountDownComponent : IComponent { public int value; }

[Game]
public class TimeComponent : IComponent { public int value; }

[Game]
public class TurnTimeComponent : IComponent { public int value; }

[Game]
public class ViewIndexComponent : IComponent { public int value; }

[Game]
public class WinnerComponent : IComponent { }
