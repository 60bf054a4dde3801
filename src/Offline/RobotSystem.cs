/*
 * Plays robot turns in an offline match. When a robot that holds the turn enters or leaves the
 * watched group, AutoTurn waits, rolls through OfflineService, waits again and asks the service
 * for a token, then applies the move itself. Classic games score by landing square; other modes
 * score by which outcome array holds the square. It then resolves kills, checks for a win, decides
 * whether the robot rolls again or play passes, and stores the moved token. TearDown stops turns
 * that are still waiting.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Entitas;
using Ludo;
using UnityEngine;

namespace Offline
{
    public class RobotSystem : ReactiveSystem<LudoEntity>, ITearDownSystem
    {
        Contexts _contexts;
        /// <summary>
        /// Set when the scene is left, so a turn still waiting does not play on.
        /// </summary>
        bool _left;
        /// <summary>
        /// Board squares for each outcome in non-classic scoring; the branches below test them in
        /// order, so a square listed twice would take only the first branch.
        /// </summary>
        int[] arrOf2Rum = { 2, 15, 28, 41 };
        int[] arrOf4Rum = new int[] { 10, 23, 36, 49, 55 };
        int[] arrOf6Rum = new int[] { 6, 19, 32, 45, 52 };
        int[] arrOfNoBall = new int[] { 3, 16, 29, 42 };
        int[] arrOfLBW = new int[] { 11, 24, 37, 50, 53 };
        int[] arrOfWicket = new int[] { 7, 20, 33, 46 };
        int[] arrOfWideBall = new int[] { 13, 26, 39 };
        public RobotSystem(Contexts contexts) : base(contexts.ludo)
        {
            _contexts = contexts;
        }

        protected override void Execute(List<LudoEntity> entities)
        {
            entities.ForEach(async entity =>
            {
                if (entity.isPlayerTurn)
                {
                    if (entity.isRobot)
                    {
                        await AutoTurn(entity);
                    }
                }
            });
        }

        /// <summary>
        /// Accepts all collected entities, including ones that left the group on removal; Execute
        /// itself checks the turn and robot flags.
        /// </summary>
        protected override bool Filter(LudoEntity entity) => true;

        public void TearDown()
        {
            _left = true;
        }

        protected override ICollector<LudoEntity> GetTrigger(IContext<LudoEntity> context)
        {
            return context.CreateCollector(LudoMatcher.AllOf(LudoMatcher.Player, LudoMatcher.LudoPlayerView, LudoMatcher.PlayerTurn, LudoMatcher.PlayerTurnCount).AddedOrRemoved());
        }

        private async Task AutoTurn(LudoEntity playerEntity)
        {
            await Task.Delay(TimeSpan.FromSeconds(2));
            if (_left) return;
            OfflineService.Singleton.RollDice(playerEntity);
            // RollDice can leave the turn with another player; the robot then does nothing more.
            if (playerEntity.isPlayerTurn)
            {
                await Task.Delay(TimeSpan.FromSeconds(2));
                if (_left || OfflineService.Singleton.IsGameOver()) return;
                var tokenToMove = OfflineService.Singleton.ChooseBestTokenForRobot(playerEntity);

                // If no token is chosen, the turn flags stay as RollDice left them.
                if (tokenToMove != null)
                {
                    playerEntity.isPlayerTurn = false;
                    playerEntity.isEnableRoll = false;
                    playerEntity.isMoveToken = false;
                    playerEntity.isRollDice = false;


                    var tokens = playerEntity.tokens.Value;
                    var token = tokens.Find(x => x.id == tokenToMove.id);
                    // The clone is changed and swapped into the list later, so the old token stays
                    // intact until then.
                    var newToken = (Token)token.Clone();

                    var diceNumber = playerEntity.lastDiceNumber.Value;
                    newToken.prevPosition = newToken.position;
                    newToken.position = OfflineService.Singleton.GetNewTokenPosition(newToken, diceNumber);
                    newToken.move = true;
                    newToken.hint = false;

                    // Squares advanced on this move, e.g. 5 when the token goes from square 10 to
                    // 15; it is used only in the log and in the wicket test below.
                    var point = newToken.position - newToken.prevPosition;

                    // Computed before scoring because the turn decision below reuses it.
                    bool isNoBalled = arrOfNoBall.Contains(newToken.position);
                    if (GameData.GameType.Contains("classic"))
                    {
                        ScoreClassic(newToken);
                    }
                    else
                    {

                        // Evaluated before the branch chain. No run, no-ball or wide square is
                        // also an LBW square, so a token whose lot says "1" on an LBW square
                        // reaches the wicket branch.
                        bool isLbw = isLBW(newToken);

                        if (isLbw)
                        {
                            newToken.isLBWPosition = arrOfLBW.Contains(newToken.position);
                            newToken.stepPosition = newToken.position;
                            newToken.isLBW = true;
                        }
                        if ((arrOf2Rum).Contains(newToken.position))
                        {
                            newToken.point += 2;
                            newToken.is2Run = true;
                        }
                        else if (arrOf4Rum.Contains(newToken.position))
                        {
                            newToken.point += 4;
                            newToken.is4Run = true;
                        }
                        else if (arrOf6Rum.Contains(newToken.position))
                        {
                            newToken.point += 6;
                            newToken.is6Run = true;
                        }
                        else if (isNoBalled)
                        {
                            newToken.point += 1;
                            newToken.isNoBall = true;
                        }
                        else if (arrOfWideBall.Contains(newToken.position))
                        {
                            newToken.point += 1;
                            newToken.isWide = true;
                        }
                        else if (isLbw || arrOfWicket.Contains(newToken.position))
                        {
                            // A dismissed token goes back to 0 and keeps its old square in
                            // delayCount.
                            newToken.delayCount = newToken.position;
                            newToken.position = 0;
                            newToken.move = true;
                            newToken.wicket++;
                            newToken.isOut = true;
                        }
                        else if (newToken.position == Token.WonPosition)
                        {
                            newToken.point += 20;
                            newToken.isBonus = true;
                        }
                        else if (point <= 0)
                        {
                            newToken.wicket++;
                        }

                        // Recomputed from the final square, so a token sent back to 0 ends with
                        // false even after the LBW block set it to true.
                        newToken.isLBWPosition = islbwPosition(newToken);

                        Debug.Log("BOT Point ===> " + point.ToString() + " :: " + newToken.prevPosition.ToString() + " :: " + newToken.position.ToString() + " || " + newToken.wicket.ToString());
                    }
                    // Captured before KillToken and tested below; a killTokenId of -1 means this
                    // move made no kill.
                    var hintData = newToken.hintData;
                    OfflineService.Singleton.KillToken(newToken);

                    // Winning needs all 11 tokens on 57, the moved one at its new square; it is
                    // set before the turn is decided, so a winner rolls no more.
                    if (tokens.All(x => (x == token ? newToken : x).position == Token.WonPosition))
                    {
                        playerEntity.isWinner = true;
                    }

                    if (GameData.GameType.Contains("classic"))
                    {
                        // A kill, a six or reaching 57 gives another roll, unless the player has
                        // already won.
                        if (playerEntity.isWinner || (hintData.killTokenId == -1 && newToken.position != Token.WonPosition && diceNumber != 6))
                        {//If newTocken be in a win position then no next playServer.( Win --> newToken.position == 57 )
                            OfflineService.Singleton.NextPlayer(playerEntity.slot.value);
                        }
                        else
                        {
                            playerEntity.isPlayerTurn = true;
                            playerEntity.isEnableRoll = true;
                            // Incrementing the count changes a watched component, so this robot is
                            // collected again and AutoTurn runs for the extra roll.
                            playerEntity.ReplacePlayerTurnCount(playerEntity.playerTurnCount.value + 1);
                        }
                    }
                    else
                    {
                        if ((hintData.killTokenId == -1 && !newToken.isWide && !isNoBalled))
                        {// A kill, a wide or a no ball gives another turn
                            OfflineService.Singleton.NextPlayer(playerEntity.slot.value);
                        }
                        else
                        {
                            playerEntity.isPlayerTurn = true;
                            playerEntity.isEnableRoll = true;
                            playerEntity.ReplacePlayerTurnCount(playerEntity.playerTurnCount.value + 1);
                        }
                    }

                    // Clears move, hint and hintData on the tokens still in the list; newToken is
                    // not in it yet, so its move flag stays true.
                    tokens.ForEach(x =>
                    {
                        x.move = false;
                        x.hint = false;
                        x.hintData = null;
                    });
                    // The clone is added at the end of the list, so list order does not follow
                    // token ids; lookups such as the Find above go by id.
                    _ = tokens.Remove(token);
                    tokens.Add(newToken);
                    // Replacing the component raises change events even though this is the same
                    // list that was edited in place.
                    playerEntity.ReplaceTokens(tokens);
                }
            }
        }


        /// <summary>
        /// Classic scoring sets the point to the landing square rather than adding to it, e.g.
        /// square 12 scores 12, and WonPosition scores WonPosition plus 20.
        /// </summary>
        public static void ScoreClassic(Token token)
        {
            token.point = token.position;
            if (token.position == Token.WonPosition)
            {
                token.point = token.point + 20;
            }
        }

        /// <summary>
        /// The token's lot is consulted only on an LBW square: entry lbwCount of lbwPossiblity,
        /// wrapped into range by recursiveCount, must be "1". Other squares are never LBW.
        /// </summary>
        public bool isLBW(Token token)
        {
            bool value = false;
            if (Enumerable.Contains(arrOfLBW, token.position))
            {
                int lbwCount = 0;
                if (token.lbwCount < token.lbwPossiblity.Count())
                {
                    lbwCount = token.lbwCount;
                }
                else
                {
                    lbwCount = recursiveCount(_lbwCount: token.lbwCount, token);
                }
                return token.lbwPossiblity[lbwCount] == "1";
            }
            return value;
        }


        /// <summary>
        /// Subtracts the list length until the index is in range; with one entry, a count of 3
        /// becomes 2, then 1, then 0.
        /// </summary>
        int recursiveCount(int _lbwCount, Token token)
        {
            int lbwCount = _lbwCount;
            if (lbwCount < token.lbwPossiblity.Count())
            {
                return lbwCount;
            }
            else
            {
                return recursiveCount(_lbwCount: lbwCount - token.lbwPossiblity.Count(), token);
            }
        }

        /// <summary>
        /// True for any LBW square, whether or not the lot made the move an LBW.
        /// </summary>
        public bool islbwPosition(Token token)
        {
            return Enumerable.Contains(arrOfLBW, token.position);
        }

    }
}
