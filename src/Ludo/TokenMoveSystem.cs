/*
 * Pushes each of a player's tokens to its token view whenever the player entity with Player,
 * LudoPlayerView, ViewIndex and Tokens is added or removed.
 */
using Entitas;
using System.Collections.Generic;
using UnityEngine;

namespace Ludo
{
    public class TokenMoveSystem : ReactiveSystem<LudoEntity>
    {
        public TokenMoveSystem(Contexts contexts) : base(contexts.ludo)
        {
        }

        protected override void Execute(List<LudoEntity> entities)
        {
            entities.ForEach(entity =>
            {
                // The seat's view index is passed with each token so the view can place it for
                // that seat.
                int slot = entity.viewIndex.value;
                LudoPlayerViewHolder playerView = entity.ludoPlayerView.value;
                List<TokenView> tokenVies = playerView.tokenViews;
                entity.tokens.Value.ForEach((Token token) =>
                {
                    // A token's id doubles as its index into the token views, so each id must be
                    // below the number of views. List order therefore does not matter.
                    tokenVies[token.id].ValueChanged(token, slot);
                });
            });
        }

        protected override bool Filter(LudoEntity entity)
        {
            return entity.isPlayer && entity.hasLudoPlayerView && entity.hasTokens && entity.hasViewIndex;
        }

        protected override ICollector<LudoEntity> GetTrigger(IContext<LudoEntity> context)
        {
            return context.CreateCollector(LudoMatcher.AllOf(LudoMatcher.Player, LudoMatcher.LudoPlayerView, LudoMatcher.ViewIndex, LudoMatcher.Tokens).AddedOrRemoved());
        }
    }
}
