/*
 * Scriptable asset holding the card prefab, popup, card-back sprite and player-view prefab;
 * PokerController puts it on the poker context as a unique value.
 */
using Entitas;
using Entitas.CodeGeneration.Attributes;
using UnityEngine;

namespace Poker
{
	[Poker, Unique, CreateAssetMenu]
	public class PokerConfigs : ScriptableObject
	{
        public GameObject        Card;
        public TextSetter        bootAmountPopup;
        public Sprite            backCard;
        public PlayerViewHolder  playerViewHolderPrefab;
	}
}
