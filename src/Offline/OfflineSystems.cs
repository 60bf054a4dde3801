/*
 * Runs an offline ludo match with cricket-style scoring on Entitas entities. OfflineService is a
 * shared singleton that holds the over and ball count, the ranks still to hand out and the last
 * roller, while OfflineSystems groups the systems that drive it. Initialize must run first, since
 * it sets the context and the over limit from the game type. RollDice advances the ball count,
 * draws a number from GetAvailableMoves and marks movable tokens with HintData. MoveToken then
 * applies the chosen token's capture through KillToken, ranks finished players, and either grants
 * another roll or passes the turn with NextPlayer; when the overs run out, checkResultAsParOver
 * ranks the remaining players by points.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Entitas;
using Global;
using Ludo;
using Newtonsoft.Json;
using Sfs2X.Entities.Data;
using Sources.Systems.Common.Network;
using UnityEngine;

namespace Offline
{
    public class OfflineService
    {
        
        /// <summary>
        /// Single shared instance; its state lasts across calls and is reset only by Initialize.
        /// </summary>
        public static readonly OfflineService Singleton = new OfflineService();

        /// <summary>
        /// Token positions from which a move counts as a no-ball in non-classic games, which lets
        /// the mover keep the turn in MoveToken.
        /// </summary>
        private readonly int[] arrOfNoBall = new int[4] { 3, 16, 29, 42 };
        private Contexts _contexts;
        /// <summary>
        /// Ranks not yet given out; MoveToken and checkResultAsParOver take the first one and
        /// remove it, so ranks go out in the order 1, 2, 3, 4.
        /// </summary>
        private List<int> _ranks = new List<int> { 1, 2, 3, 4 };
        /// <summary>
        /// Player who rolled last; the ball count moves on only when a different player rolls, so
        /// extra rolls in the same turn do not count as balls.
        /// </summary>
        private string turnPlayerId;
        /// <summary>
        /// Ball within the current over; RollDice lets it reach 6 and wraps it to 0 when it would
        /// pass 6.
        /// </summary>
        private int ball;
        private int over;
        /// <summary>
        /// Overs left, which is totalOver minus over; it is pushed to the room entity as a string
        /// for display.
        /// </summary>
        private int remaingOver;
        /// <summary>
        /// Over limit taken from the game type; 0 means no limit, because RollDice ends play on
        /// overs only when this is non-zero.
        /// </summary>
        private int totalOver;
        /// <summary>
        /// Set by checkResultAsParOver when the leading players tie on both points and wickets;
        /// RollDice then starts a one-over super over.
        /// </summary>
        private bool isSuperOver;
        
        /// <summary>
        /// Must run before any other call, because every method reads _contexts; it also resets the
        /// ranks and counters for a new match.
        /// </summary>
        public void Initialize(Contexts contexts)
        {
            _contexts = contexts;
            _ranks = new List<int> { 1, 2, 3, 4 };

            // The first substring match wins, so a game type that contains several markers gets
            // the earliest one in this chain.
            if (GameData.GameType.Contains("s6"))
            {
                totalOver = 6;
            }
            else if (GameData.GameType.Contains("t10"))
            {
                totalOver = 10;
            }
            else if (GameData.GameType.Contains("t20"))
            {
                totalOver = 20;
            }
            else if (GameData.GameType.Contains("odi"))
            {
                totalOver = 50;
            }
            else if (GameData.GameType.Contains("test"))
            {
                totalOver = 90;
            }
            else
            {
                totalOver = 0;
            }

            remaingOver = totalOver;
            over = 0;
            ball = 0;
            turnPlayerId = null;
            
            Debug.Log("Initialize : Over & ball ==> " + over.ToString() + "." + ball.ToString());
        }

        /// <summary>
        /// Builds the set of numbers the roll may produce. It starts from 1 to 6 and removes each
        /// distance that would land one of the player's board tokens on another of its own tokens
        /// that is not on a safe square. It also removes 6 after two sixes in a row when another
        /// number is left. Example: own tokens at 10 and 14, with 14 unsafe, remove 4.
        /// </summary>
        private List<int> GetAvailableMoves(string playerId)
        {
            // Fetch Player & tokens
            var player = _contexts.ludo.GetEntityWithPlayerId(playerId);
            var tokens = player.tokens.Value;

            // The list of all potential moves, given the available tokens
            var potentialMoves = new List<int> { 1, 2, 3, 4, 5, 6 };

            var unsupportedMoves = new List<int>();

            // Filter the list so only safe moves (collision detection) are given
            tokens.ForEach(t1 =>
            {
                // Only tokens on the board can move onto another token, so tokens in base (0) or
                // home are skipped.
                if (t1.position == 0 || t1.position >= Token.WonPosition) return;

                tokens.ForEach(t2 =>
                {
                    // Skip if token 2 is a safe position, in base, home, or behind token 1
                    if (t2.IsSafePosition() || t2.position == 0 || t2.position == Token.WonPosition || t2.position <= t1.position) return;

                    var moveBetweenTokens = t2.position - t1.position;

                    // Only gaps a single die can cover matter; a token 7 or more squares ahead
                    // cannot be reached.
                    if (moveBetweenTokens >= 1 && moveBetweenTokens <= 6)
                    {
                        unsupportedMoves.Add(moveBetweenTokens);
                    }
                });
            });

            var previousNumbers = player.previousDiceNumbers.Value;
            // Takes the last two rolls; with fewer than two entries the list is shorter and the
            // sixes rule does not apply.
            var history = previousNumbers.Skip(Math.Max(0, previousNumbers.Count - 2)).Take(2).ToList();
            if (history.Count == 2)
            {
                // Two sixes in a row rule out a third only if some other number is still allowed,
                // so this rule alone never leaves the player without a move.
                if (history.All(it => it == 6)
                    && potentialMoves.Except(unsupportedMoves).Any(it => it != 6))
                {
                    unsupportedMoves.Add(6);
                }
            }

            potentialMoves = potentialMoves.Except(unsupportedMoves).ToList();

            // Give the player additional choices if they have no moves
            if (!potentialMoves.Any())
            {
                potentialMoves = new List<int> { 1, 2, 3, 4, 5, 6 };
            }

            return potentialMoves;
        }

        /// <summary>
        /// Returns the square the token would reach with this roll, or -1 when it cannot move. From
        /// base only a 6 moves it, to square 1. On the board it moves by the dice number, so a
        /// token on 5 with a 3 reaches 8; a roll that would pass Token.WonPosition is refused
        /// rather than bounced back.
        /// </summary>
        protected internal int GetNewTokenPosition(Token token, int diceNumber)
        {
            if (token.position == 0)
            {
                // Exit base
                if (diceNumber != 6)
                {
                    return -1;
                }

                return 1;
            }

            var extrapolatedPosition = token.position + diceNumber;
            if (extrapolatedPosition <= Token.WonPosition)
            {
                return extrapolatedPosition;
            }

            return -1;
        }

        /// <summary>
        /// Finds the first token of any other player whose global square equals the target, or
        /// returns null when there is none. Tokens in base (0) or above position 51 are never
        /// matched, so they cannot be captured.
        /// </summary>
        private Token GetKilledTokenIfExist(string playerId, int newGlobalPosition)
        {
            var players = _contexts.ludo.GetEntities(LudoMatcher.Player);
            foreach (var player in players)
            {
                if (player.playerId.Value == playerId) continue;
                foreach (var token in player.tokens.Value)
                {
                    if (token.position <= 0 || token.position > 51 ||
                        token.GetGlobalPosition(player.slot.value) != newGlobalPosition) continue;

                    return token;
                }
            }

            return null;
        }

        /// <summary>
        /// Sends the token the move captures back to start with a wicket; in classic its points
        /// follow the square it is on.
        /// </summary>
        protected internal void KillToken(Token newToken)
        {
            // Reads the capture chosen when the roll was made; hintData must have been set by
            // RollDice for this token.
            var hintData = newToken.hintData;
            if (hintData.killTokenId != -1)
            {// Kill: send the killed token of the other player back to start
                var killPlayer = _contexts.ludo.GetEntityWithPlayerId(hintData.killPlayerId);
                var killPlayerTokens = killPlayer.tokens.Value;
                var killPlayerToken = killPlayerTokens.Find(x => x.id == hintData.killTokenId);
                // Works on a clone, then swaps it into the list and calls ReplaceTokens so
                // reactive systems see a changed component.
                var newKillToken = (Token)killPlayerToken.Clone();
                // delayCount is the distance the capturing token moves; for example, a move from 8
                // to 12 gives 4.
                newKillToken.delayCount = hintData.position - hintData.prevPosition;
                // A person's capture is already home here, moved by the view, which kept its square.
                if (newKillToken.position != 0) newKillToken.prevPosition = newKillToken.position;
                newKillToken.position = 0;
                newKillToken.move = true;
                // Each capture adds a wicket to the captured token, and in non-classic games
                // RollDice no longer offers tokens that have any wicket.
                newKillToken.wicket++;
                if (GameData.GameType.Contains("classic")) RobotSystem.ScoreClassic(newKillToken);
                // The replacement is appended, so the captured token moves to the end of the list.
                killPlayerTokens.Remove(killPlayerToken);
                killPlayerTokens.Add(newKillToken);
                killPlayer.ReplaceTokens(killPlayerTokens);
            }
        }

        /// <summary>
        /// Gives the turn to the next slot index that holds a non-winning player, wrapping modulo
        /// 4. From slot 3 it tries 0, 1, 2 and then 3 again, so the same player keeps the turn when
        /// no other player is left. If no slot matches, no one gets the turn.
        /// </summary>
        protected internal void NextPlayer(int slot)
        {
            // Find next player
            var nextSlot = slot;
            for (var i = 0; i < 4; i++)
            {
                nextSlot++;
                nextSlot %= 4;

                var players = _contexts.ludo.GetEntities(LudoMatcher.AllOf(LudoMatcher.Slot).NoneOf(LudoMatcher.Winner));
                foreach (var player in players)
                {
                    if (player.slot.value != nextSlot) continue;

                    // Swap turn
                    player.tokens.Value.ForEach(x =>
                    {
                        x.is4Run=false;
                        x.is6Run=false;
                        x.is2Run=false;
                        x.isOut=false;
                        x.isWide=false;
                        x.isNoBall=false;
                        x.isLBW=false;
                        x.isLBWPosition=false;
                        x.stepPosition=0;
                        x.isBonus = false;
                    });
                    player.isPlayerTurn = true;
                    player.isEnableRoll = true;
                    // Increasing the count replaces the component, which lets systems react to
                    // each new turn even when the same player plays again.
                    player.ReplacePlayerTurnCount(player.playerTurnCount.value + 1);

                    return;
                }
            }
        }

        /// <summary>
        /// Makes one roll for the entity: it updates the over and ball count, picks a number, and
        /// marks each token that can move with its target and any capture. If no token can move,
        /// the turn passes at once.
        /// </summary>
        protected internal void RollDice(LudoEntity ludoEntity)
        {
            if (IsGameOver()) return;
            Debug.Log("Roll Dice : Over & ball ==> " + over.ToString() + "." + ball.ToString());

            // Pushed before the count moves, so the room shows the overs left even on an extra
            // roll.
            _contexts.ludo.roomEntity.ReplaceLudoRemaingOver(remaingOver.ToString());
            if (turnPlayerId != ludoEntity.playerId.Value)
            {
                // Example: at 0.6 the next new roller makes ball 7, which wraps to ball 0 of over
                // 1 and is shown as 1.0.
                ball++;
                if (ball > 6)
                {
                    ball = 0;
                    over += 1;
                    remaingOver = totalOver - over;
                    _contexts.ludo.roomEntity.ReplaceLudoRemaingOver(remaingOver.ToString());
                }

                // Reaching the limit scores the players; on a tie for the top, the counters
                // restart for a single extra over.
                if (totalOver != 0 && totalOver == over)
                {
                    checkResultAsParOver();

                    if(isSuperOver)
                    {
                        totalOver = 1;
                        over = 0;
                        ball = 0;
                        remaingOver = totalOver - over;
                        _contexts.ludo.roomEntity.ReplaceLudoRemaingOver(remaingOver.ToString());
                    }
                }
                
                _contexts.ludo.roomEntity.ReplaceLudoOverBall(over.ToString() + "." + ball.ToString());
            }

            turnPlayerId = ludoEntity.playerId.Value;
            ludoEntity.isEnableRoll = false;
            // Checked again because checkResultAsParOver above can rank players and end the game.
            if (IsGameOver()) return;
            // A player ranked by this roll, or before it, has no turn left.
            if (ludoEntity.isWinner)
            {
                ludoEntity.isPlayerTurn = false;
                Singleton.NextPlayer(ludoEntity.slot.value);
                return;
            }

            // The number is drawn at random from the allowed moves only, so a roll never shows a
            // number that GetAvailableMoves removed.
            var diceNumber = Singleton.GetAvailableMoves(ludoEntity.playerId.Value).Random();
            
            // Stored so the next GetAvailableMoves call can detect a run of sixes.
            ludoEntity.previousDiceNumbers.Value.Add(diceNumber);
            ludoEntity.ReplaceLastDiceNumber(diceNumber);
            
            ludoEntity.isRollDice = true;

            var tokens = ludoEntity.tokens.Value;
            var anyHint = false;
            
            tokens.ForEach(token =>
            {
                var newPosition = Singleton.GetNewTokenPosition(token, diceNumber);
                token.isWide = false;

                // In classic games every token with a legal target may move; otherwise a token
                // with any wicket stays where it is.
                if(GameTypeSelectionDialog.Instance.gameType == "classic") {
                    token.hint = newPosition != -1;
                }else {
                    token.hint = newPosition != -1 && token.wicket == 0;
                }

                if (token.hint)
                {
                    // A safe target square never captures; otherwise the target is converted to a
                    // global square and compared with the other players' tokens.
                    var killedToken = token.IsSafePosition(newPosition) ? null : Singleton.GetKilledTokenIfExist(ludoEntity.playerId.Value, token.GetGlobalPosition(ludoEntity.slot.value, newPosition));
                    var hintData = new HintData
                    {
                        position = newPosition,
                        prevPosition = token.position,
                        killPlayerId = "",
                        killTokenId = -1
                    };
                    
                    if (killedToken != null)
                    {
                        hintData.killPlayerId = killedToken.playerId;
                        hintData.killTokenId = killedToken.id;
                    }
                    
                    token.hintData = hintData;

                    anyHint = true;
                }
            });
            ludoEntity.ReplaceTokens(tokens);
            
            // With no movable token, the player loses the turn without choosing a token.
            if (!anyHint)
            {
                ludoEntity.isPlayerTurn = false;
                Singleton.NextPlayer(ludoEntity.slot.value);
            }
        }

        /// <summary>
        /// Applies the chosen token's move. It runs the token's capture, ranks the player if all
        /// tokens are home, settles the result when the overs are gone, and decides whether the
        /// player rolls again. The token must carry hintData from the preceding RollDice.
        /// </summary>
        protected internal void MoveToken(LudoEntity ludoEntity, int tokenNumber)
        {
            // Turn flags are cleared first; the branches below set them again when the player
            // earns another roll.
            ludoEntity.isPlayerTurn = false;
            ludoEntity.isEnableRoll = false;
            ludoEntity.isMoveToken = false;
            ludoEntity.isRollDice = false;

            var tokens = ludoEntity.tokens.Value;
            var token = tokens.Find(x => x.id == tokenNumber);
            var hintData = token.hintData;
            
            bool isWide = token.isWide;
            // Read before KillToken and the token reset below, using the position the token has
            // when this method is called.
            bool isNoBall = arrOfNoBall.Contains(token.position);
            KillToken(token);

            // Ranks the player once all its tokens are home.
            if (tokens.All(x => x.position == Token.WonPosition))
            {
                ludoEntity.isWinner = true;
                // Takes the best rank left; for example, the second player home gets rank 2.
                var rank = _ranks.First();
                ludoEntity.ReplaceWinRank(rank);

                _ranks.Remove(rank);
            }
            else if (!GameData.GameType.Contains("classic") && remaingOver == 0)
            {
                checkResultAsParOver();
            }

            if (GameData.GameType.Contains("classic"))
            {
                RobotSystem.ScoreClassic(token);
                // Classic rules: a capture, a six or reaching home grants another roll; otherwise
                // the turn passes unless only one active player is left.
                if (ludoEntity.isWinner || hintData.killTokenId == -1 && token.position != Token.WonPosition && ludoEntity.lastDiceNumber.Value != 6)
                {
                    // With only one active player left the game is finished, so no one is given
                    // the turn.
                    var activePlayers = _contexts.ludo.GetEntities(LudoMatcher.AllOf(LudoMatcher.Player).NoneOf(LudoMatcher.Winner));
                    // Is Finished ?
                    if (activePlayers.Length != 1)
                    {
                        Singleton.NextPlayer(ludoEntity.slot.value);
                    }
                }
                else
                {
                    ludoEntity.isPlayerTurn = true;
                    ludoEntity.isEnableRoll = true;
                    ludoEntity.ReplacePlayerTurnCount(ludoEntity.playerTurnCount.value + 1);
                }
            }
            else
            {
                // Non-classic rules: a capture, a wide or a no-ball keeps the turn; any other move
                // passes it.
                if (hintData.killTokenId == -1 && !isWide && !isNoBall)
                {
                    var activePlayers = _contexts.ludo.GetEntities(LudoMatcher.AllOf(LudoMatcher.Player).NoneOf(LudoMatcher.Winner));
                    // Is Finished ?
                    if (activePlayers.Length != 1)
                    {
                        Singleton.NextPlayer(ludoEntity.slot.value);
                    }
                }
                else
                {
                    ludoEntity.isPlayerTurn = true;
                    ludoEntity.isEnableRoll = true;
                    ludoEntity.ReplacePlayerTurnCount(ludoEntity.playerTurnCount.value + 1);
                }
            }

            // All hints are cleared so a stale target cannot be played, and only the moved token
            // is flagged as moving.
            tokens.ForEach(x =>
            {
                x.move = false;
                x.hint = false;
                x.hintData = null;
            });
            token.move = true;

            ludoEntity.ReplaceTokens(tokens);
        }

        /// <summary>
        /// Picks a token for a robot from those RollDice marked. It prefers a token that captures,
        /// then one leaving base, then one landing on a safe square. Otherwise it takes the token
        /// with the furthest target about 60% of the time, or a random one. Returns null when
        /// nothing can move.
        /// </summary>
        protected internal Token ChooseBestTokenForRobot(LudoEntity ludoEntity)
        {
            var tokensToPlay = ludoEntity.tokens.Value.FindAll(x => x.hint);

            // If we have no tokens, we cannot continue
            if (tokensToPlay.Count < 1)
            {
                return null;
            }

            // Choose actively
            var killTokenToPlay = tokensToPlay.Find(x => x.hintData.killTokenId != -1);
            if (killTokenToPlay != null)
            {
                return killTokenToPlay;
            }

            var outToken = tokensToPlay.Find(x => x.position == 0);
            if (outToken != null)
            {
                return outToken;
            }

            var safeToken = tokensToPlay.Find(x => x.IsSafePosition(x.hintData.position));
            if (safeToken != null)
            {
                return safeToken;
            }

            // Choose randomly/passively
            return UnityEngine.Random.Range(0f, 1f) > 0.4f ? tokensToPlay.MaxBy(x => x.hintData.position) : tokensToPlay.Random();
        }

        /// <summary>
        /// Over once one player is left who has not won, or against robots once anyone has won.
        /// </summary>
        protected internal bool IsGameOver()
        {
            var playing = _contexts.ludo.GetEntities(LudoMatcher.AllOf(LudoMatcher.Player).NoneOf(LudoMatcher.Winner)).Length;
            // Example: in a robot game with GameData.PlayerCount 4, one winner leaves 3 playing,
            // and 3 < 4 ends the game.
            return playing < 2 || GameData.Robot && playing < GameData.PlayerCount;
        }

        /// <summary>
        /// Ranks the players who have not won by points, fewer wickets first on equal points, top
        /// scorer first until the game is over; a tie for the top is a super over.
        /// </summary>
        private void checkResultAsParOver()
        {
            // This check also stops the recursion below: each pass ranks one player until fewer
            // than two remain, or fewer than all players in a robot game.
            if (IsGameOver()) return;
            // find winner from remaining over 0 ball
            var maxPoints = -1;
            var totalPlayer = 0;
            var maxPointPlayerId = "0";
            var tempPoint = 0;
            var tempWicket = 0;
            var preWicket = 0;

            for (var i = 0; i < 1; ++i)
            {
                var ludoPlayers = _contexts.ludo.GetEntities(LudoMatcher.AllOf(LudoMatcher.Slot, LudoMatcher.Player).NoneOf(LudoMatcher.Winner));
                foreach (var ludoPlayer in ludoPlayers)
                {
                    // A player's score and wickets are the sums over its tokens.
                    tempPoint = ludoPlayer.tokens.Value.Sum(x => x.point);
                    tempWicket = ludoPlayer.tokens.Value.Sum(x => x.wicket);
                    
                    // The first player always beats the start value of -1, which also clears any
                    // super-over flag left from an earlier call.
                    if (tempPoint > maxPoints)
                    {
                        isSuperOver = false;
                        maxPoints = tempPoint;
                        maxPointPlayerId = ludoPlayer.playerId.Value;
                        preWicket = tempWicket;
                    }
                    else if (tempPoint == maxPoints)
                    {
                        // Example: A has 20 points and 2 wickets and B has 20 and 2, so a super
                        // over is flagged; a later C with 25 points clears the flag and takes the
                        // lead. A later player tied on points but with more wickets than the
                        // leader changes nothing.
                        if (tempWicket == preWicket)
                        {
                            isSuperOver = true;
                        }
                        else if (tempWicket < preWicket)
                        {
                            isSuperOver = false;
                            maxPointPlayerId = ludoPlayer.playerId.Value;
                            preWicket = tempWicket;
                        }
                    }
                    totalPlayer++;
                }
            }

            Debug.Log("declareWinnerFromOver : isSuperOver ==> ==> " + isSuperOver);

            // With a clear leader, that player takes the next rank and the method runs again to
            // rank the next player; a super over leaves everyone unranked.
            if (!isSuperOver)
            {
                var winnerLudoPlayer = _contexts.ludo.GetEntityWithPlayerId(maxPointPlayerId);
                if (!winnerLudoPlayer.isWinner)
                {
                    winnerLudoPlayer.ReplaceWinRank(_ranks.First());
                    _ranks.RemoveAt(0);
                }
                winnerLudoPlayer.isWinner = true;
                
                Debug.Log("declareWinnerFromOver ==> ==> " + winnerLudoPlayer.playerName);
                checkResultAsParOver();
            }
        }
    }

    /// <summary>
    /// Groups the offline systems; an Entitas Feature runs them in the order they are added, so
    /// initialization runs first and leaving the room runs last.
    /// </summary>
    public sealed class OfflineSystems : Feature
    {
        public OfflineSystems(Contexts contexts)
        {
            Add(new InitializeOfflineSystem(contexts));
            // Network
            Add(new ObjectMessageSendSystem(contexts));
            // Ai
            Add(new RobotSystem(contexts));
            // Win
            Add(new WinUISystem(contexts));
            // Leave
            Add(new LeaveRoomSystem(contexts));
        }
    }
}
