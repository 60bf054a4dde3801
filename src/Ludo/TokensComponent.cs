/*
 * Data types for ludo tokens. TokensComponent holds a player's token list. Token stores board
 * position, move and hint flags and cricket-style counters. It can be read from a SmartFox object
 * and has board helpers. HintData carries an optional target and kill for a hinted move.
 */
using System.Collections.Generic;
using System.Linq;
using Entitas;
using Sfs2X.Entities.Data;
using UnityEngine;

namespace Ludo {
    
    [Ludo]
    public class TokensComponent : IComponent
    {
        /// <summary>
        /// List of the player's tokens.
        /// </summary>
        public List<Token> Value;
    }
    
    public class HintData
    {
        public int position;
        public int prevPosition;
        public int killTokenId;
        public string killPlayerId;

        public override string ToString()
        {
            return $"[Position: {position}, PrevPosition: {prevPosition}, KillTokenId: {killTokenId}]";
        }
    }

    public class Token : System.ICloneable
    {
        public int id;
        public string playerId;
        public int position;
        public int prevPosition;
        public bool hint;
        public bool move;
        public int delayCount;
        public HintData hintData;

        public int point;
        public int wicket;
        public int twoRun;
        public int fourRun;
        public int sixRun;
        public int noBall;
        public int lbwCount;
        public int wide;
        public bool is4Run;
        public bool is6Run;
        public bool is2Run;
        public bool isOut;
        public bool isWide;
        public bool isLBW;
        public bool isNoBall;
        public bool isLBWPosition;
        public bool isBonus;

        public int stepPosition;

        public List<string> lbwPossiblity;
        
        /// <summary>
        /// Position value used to mark a token that has finished.
        /// </summary>
        public const int WonPosition = 57;

        public override string ToString()
        {
            return $"[id: {id}, position: {position}, prevPosition: {prevPosition}, move: {move}, hint: {hint}, step:{stepPosition}]";
        }

        /// <summary>
        /// MemberwiseClone is a shallow copy: the clone shares the same lbwPossiblity list and
        /// HintData object.
        /// </summary>
        public object Clone()
        {
            return this.MemberwiseClone();
        }

        public static Token FromSfsObject(ISFSObject sfsObject)
        {
            // "lbwPossibility" is a comma-separated string; an empty string becomes a one-element
            // list holding "".
            var lbwPossiblity = sfsObject.GetUtfString("lbwPossibility").Split(',').ToList();
            var token = new Token
            {
                id = sfsObject.GetInt("id"),
                playerId = sfsObject.GetUtfString("playerId"),
                position = sfsObject.GetInt("position"),
                prevPosition = sfsObject.GetInt("prevPosition"),
                hint = sfsObject.GetBool("hint"),
                move = sfsObject.GetBool("move"),
                delayCount = sfsObject.GetInt("delayCount"),

                point = sfsObject.GetInt("point"),
                wicket = sfsObject.GetInt("wicket"),
                twoRun = sfsObject.GetInt("twoRun"),
                fourRun = sfsObject.GetInt("fourRun"),
                sixRun = sfsObject.GetInt("sixRun"),
                noBall = sfsObject.GetInt("noBall"),
                lbwCount = sfsObject.GetInt("lbw"),
                wide = sfsObject.GetInt("wide"),
                is4Run = sfsObject.GetBool("is4Run"),
                is6Run = sfsObject.GetBool("is6Run"),
                is2Run = sfsObject.GetBool("is2Run"),
                isOut = sfsObject.GetBool("isOut"),
                isWide = sfsObject.GetBool("isWide"),
                isBonus = sfsObject.GetBool("isBonus"),
                isLBW = sfsObject.GetBool("isLBW"),
                isNoBall = sfsObject.GetBool("isNoBall"),
                isLBWPosition = sfsObject.GetBool("isLBWPosition"),
                stepPosition = sfsObject.GetInt("stepPosition"),
                lbwPossiblity = lbwPossiblity
            };

            // hintData is optional; when the key is absent the token keeps a null hintData.
            if (!sfsObject.ContainsKey("hintData")) return token;

            var _hintData = sfsObject.GetSFSObject("hintData");
            var hintData = new HintData
            {
                position = _hintData.GetInt("position"),
                prevPosition = _hintData.GetInt("prevPosition"),
                killTokenId = _hintData.GetInt("killTokenId"),
                killPlayerId = _hintData.GetUtfString("killPlayerId"),
            };
            token.hintData = hintData;

            return token;
        }

        

        /// <summary>
        /// True on every 13th square's offsets 1 and 9 or beyond square 51: 14 gives 14%13 = 1 and
        /// 22 gives 9, both true; 53 is above 51.
        /// </summary>
        public bool IsSafePosition()
        {
            return  position % 13 == 1 || position % 13 == 9 || position > 51;
        }
        public bool IsSafePosition(int newPosition)
        {
            return  newPosition % 13 == 1 || newPosition % 13 == 9 || newPosition > 51;
        }

        /// <summary>
        /// Converts a slot-relative position to a board index by shifting 13 squares per slot: slot
        /// 2, position 10 gives (10+26)%52 = 36.
        /// </summary>
        public int GetGlobalPosition(int playerSlot)
        {
            return (position + playerSlot*13) % 52;
        } 
        public int GetGlobalPosition(int playerSlot, int newPosition)
        {
            return (newPosition + playerSlot*13) % 52;
        } 
        
        
        /// <summary>
        /// Compares only position, previous position, LBW position and the move and hint flags; id
        /// and scoring counters are ignored.
        /// </summary>
        public bool EqualsValues(Token token)
        {
            return position == token.position &&
                   prevPosition == token.prevPosition &&
                   isLBWPosition == token.isLBWPosition &&
                   move == token.move &&
                   hint == token.hint;
        }
    }
    
   
}
