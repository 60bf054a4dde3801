/*
 * Sets up a local match. The constructor applies the chosen color. Initialize starts the offline
 * service and creates one player entity for each configured player, with 11 fresh tokens and
 * starting values, then gives the first turn and roll to player "0". In robot mode player 0 is the
 * local human and every other player is a robot; otherwise all players count as local for pass and
 * play.
 */
using System.Collections.Generic;
using Entitas;
using Ludo;
using UnityEngine;

namespace Offline
{
    public class InitializeOfflineSystem : IInitializeSystem
    {
        readonly Contexts _contexts;
        /// <summary>
        /// Number of tokens each player gets; RobotSystem's win check needs every one of them on
        /// the winning square.
        /// </summary>
        int totalTokens = 11;
        public InitializeOfflineSystem(Contexts contexts)
        {
            _contexts = contexts;

            ColorSelector.Instance.SetColor(GameData.SelectedColor);
        }

        public void Initialize()
        {
            OfflineService.Singleton.Initialize(_contexts);

            _contexts.ludo.SetMySlot(0);
            // Player i sits in slots[i], so player 1 takes slot 2 and player 2 takes slot 1;
            // PlayerCount must not exceed four for this lookup.
            var slots = new List<int> { 0,2,1,3 };
            var character = PlayerPrefs.GetString("Character", "Boy");
            for (int i = 0; i < GameData.PlayerCount; i++)
            {
                var player = _contexts.ludo.CreateEntity();
                player.isPlayer = true;
                player.isPlayerSelf = true;
                player.AddPlayerId(string.Format("{0}", i));
                // In robot mode only player 0 takes the profile name, and only once the profile is
                // initialized; the robots are named "Robot".
                if (GameData.Robot && ProfileData.Initialized && i < 1)
                {
                    player.AddPlayerName(ProfileData.DisplayName);
                }
                else
                {
                    player.AddPlayerName(GameData.Robot ? "Robot" : GameData.offlineNames[i]);
                }

                player.AddPlayerChips(1000f);
                player.isPlayerActive = false;
                player.isPlayerTurn = false;
                player.AddPlayerTurnCount(0);
                player.AddSlot(slots[i]);
                player.AddCharacterName(character);
                player.AddLastWinningAmount(0);
                player.AddPreviousDiceNumbers(new List<int>());

                if(GameData.Robot)
                    // AIPlayers
                    player.isRobot = i > 0;

                // Overrides the isPlayerSelf set above, so in robot mode only player 0 stays self.
                if (GameData.Robot)
                    player.isPlayerSelf = i < 1;
                // Tokens
                var tokens = new List<Token>();
                for (int j = 0; j < totalTokens; j++)
                    tokens.Add(new Token
                    {
                        id = j,
                        playerId = string.Format("{0}", i),
                        hint = false,
                        delayCount = 0,
                        move = false,
                        position = 0,
                        prevPosition = 0,
                        lbwPossiblity = new List<string> { Random.Range(0, 2).ToString() },
                    });
                player.ReplaceTokens(tokens);
                player.AddWinRank(GameData.PlayerCount); // Max
            }

            var firstPlayer = _contexts.ludo.GetEntityWithPlayerId(string.Format("{0}", 0));
            firstPlayer.isPlayerTurn = true;
            firstPlayer.isEnableRoll = true;
        }
    }
}
