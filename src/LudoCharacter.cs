/*
 * Serializable character description: for each token colour, a sprite atlas for each token state,
 * editable in the inspector.
 */
using System.Collections.Generic;
using UnityEngine.U2D;

[System.Serializable]
public class LudoCharacter
{
    public string characterName;
    public List<TokenColor> tokens;

    [System.Serializable]
    public struct AnimationState
    {
        public Ludo.Data.TokenState tokenState;
        public SpriteAtlas spriteAtlas;
    }

    [System.Serializable]
    public struct TokenColor
    {
        public Ludo.Data.Color color;
        public List<AnimationState> animationStates;
    }
}
