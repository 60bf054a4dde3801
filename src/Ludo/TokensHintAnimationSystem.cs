/*
 * Syncs the local player's token views with the latest token hints and places a hand highlight on
 * a hinted token that has not left home. It reacts when the local player entity with Player,
 * LudoPlayerView, Tokens and PlayerSelf is added or removed. Each run clears the highlight first,
 * then sets it on at most one token.
 */
using Entitas;
using System.Collections.Generic;
using UnityEngine;
using System.Linq;
using Sfs2X.Entities.Data;

namespace Ludo
{
    public class TokensHintAnimationSystem : ReactiveSystem<LudoEntity>
    {

        public TokensHintAnimationSystem(Contexts contexts) : base(contexts.ludo)
        {
        }

        protected override void Execute(List<LudoEntity> entities)
        {
            entities.ForEach(entity =>
            {
                LudoPlayerViewHolder playerView = entity.ludoPlayerView.value;
                List<TokenView> tokenVies = playerView.tokenViews;
                List<Token> tokens = entity.tokens.Value;
                // Auto-move is on only when exactly one token is hinted. One hint gives true,
                // while zero or two give false.
                bool autoMove = tokens.Count(token => token.hint) == 1;
                int slot = entity.viewIndex.value;
                // Starts as already set for non-local players, so no highlight is placed for them.
                // Filter already limits this system to the local player.
                bool ishandSet = !entity.isPlayerSelf;
                // Clears any highlight from the previous update before choosing a new one.
                playerView.SetHandHighlight(false);
                tokens.ForEach(token =>
                {
                    TokenView token_View = tokenVies[token.id];
                    token_View.SyncToken(token, slot, autoMove);
                    // Only the first hinted token whose previous and current positions are both 0
                    // gets the hand.
                    if (!ishandSet && token.hint && token.prevPosition == 0 && token.position == 0)
                    {
                        playerView.SetHandHighlight(true, token_View);
                        ishandSet = true;
                    }
                });
            });
        }

        protected override bool Filter(LudoEntity entity)
        {
            return entity.isPlayer && entity.hasLudoPlayerView && entity.hasTokens && entity.isPlayerSelf;
        }

        protected override ICollector<LudoEntity> GetTrigger(IContext<LudoEntity> context)
        {
            return context.CreateCollector(LudoMatcher.AllOf(LudoMatcher.Player, LudoMatcher.LudoPlayerView, LudoMatcher.Tokens, LudoMatcher.PlayerSelf).AddedOrRemoved());
        }
    }
}
