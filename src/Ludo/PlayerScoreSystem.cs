/*
 * Plays the cricket-style event for a player and updates the seat's score and wicket display
 * whenever the token list changes. It does nothing when the game type contains "classic". Each
 * token's flags are reduced to "any token has it," then one event is chosen by a fixed priority.
 * The score and wicket totals are written every time, even when no event matches.
 */
using DG.Tweening;
using Entitas;
using System.Collections.Generic;
using UnityEngine;
using System;
using System.Linq;

namespace Ludo
{
    public class PlayerScoreSystem : ReactiveSystem<LudoEntity>
    {
        public bool isPlaying;
        public PlayerScoreSystem(Contexts contexts) : base(contexts.ludo)
        {
        }

        protected override void Execute(List<LudoEntity> entities)
        {
            // This is a substring test, so any game type containing "classic" skips scoring for
            // the whole batch.
            if (GameData.GameType.Contains("classic"))
            {
                return;
            }
            entities.ForEach(entity =>
            {
                var playerView = entity.ludoPlayerView.value;
                var tokens = entity.tokens.Value;
                int score = 0;
                int wicket = 0;
                // Totals are summed across all tokens. Points 4, 0, 6, 0 with wickets 0, 1, 0, 0
                // give score 10 and wicket 1.
                tokens.ForEach((Token token) =>
                {
                    score += token.point;
                    wicket += token.wicket;
                });
                // Each flag is true if at least one token carries it.
                var is4Run = tokens.Count(token => token.is4Run) > 0;
                var is6Run = tokens.Count(token => token.is6Run) > 0;
                var is2Run = tokens.Count(token => token.is2Run) > 0;
                var isOut = tokens.Count(token => token.isOut) > 0;
                var isWide = tokens.Count(token => token.isWide) > 0;
                var isLBW = tokens.Count(token => token.isLBW) > 0;
                var isNoBall = tokens.Count(token => token.isNoBall) > 0;
                var isBonus = tokens.Count(token => token.isBonus) > 0;
                var isLBWPosition = tokens.Count(token => token.isLBWPosition) > 0;
                // Only the first match in this chain plays. The order is LBW out, LBW safe, four,
                // six, out, wide, no-ball, two, bonus, so a token set flagged as both four and out
                // shows only the four.
                if (isLBW)
                {
                    Singleton<LudoCricketSoundManager>.Instance.Play(SoundType.Out);
                    playerView.skeletonAnimation.gameObject.SetActive(true);
                    // Animation asset index 2 is shared with the plain out branch. Four uses 0,
                    // LBW safe uses 1, six uses 3 and wide uses 4.
                    playerView.AddAnimation(playerView.animationReferenceAssets[2], false);
                    playerView.StartPlayerScoreAnimation("LBW OUT");
                }
                else if (isLBWPosition && !isLBW)
                {
                    playerView.skeletonAnimation.gameObject.SetActive(true);
                    playerView.AddAnimation(playerView.animationReferenceAssets[1], false);
                    playerView.StartPlayerScoreAnimation("LBW SAFE");
                }
                else if (is4Run)
                {
                    Singleton<LudoCricketSoundManager>.Instance.Play(SoundType.FourRun);
                    playerView.skeletonAnimation.gameObject.SetActive(true);
                    playerView.AddAnimation(playerView.animationReferenceAssets[0], false);
                    playerView.StartPlayerScoreAnimation("4");
                }
                else if (is6Run)
                {
                    Singleton<LudoCricketSoundManager>.Instance.Play(SoundType.SixRun);
                    playerView.skeletonAnimation.gameObject.SetActive(true);
                    playerView.AddAnimation(playerView.animationReferenceAssets[3], false);
                    playerView.StartPlayerScoreAnimation("6");
                }
                else if (isOut)
                {
                    Singleton<LudoCricketSoundManager>.Instance.Play(SoundType.Out);
                    playerView.skeletonAnimation.gameObject.SetActive(true);
                    playerView.AddAnimation(playerView.animationReferenceAssets[2], false);
                    playerView.StartPlayerScoreAnimation("OUT");
                }
                else if (isWide)
                {
                    Singleton<LudoCricketSoundManager>.Instance.Play(SoundType.WideBall);
                    playerView.skeletonAnimation.gameObject.SetActive(true);
                    playerView.AddAnimation(playerView.animationReferenceAssets[4], false);
                    playerView.StartPlayerScoreAnimation("1");
                }
                else if (isNoBall)
                {
                    Singleton<LudoCricketSoundManager>.Instance.Play(SoundType.NoBall);
                    playerView.StartPlayerScoreAnimation("1");
                }
                else if (is2Run)
                {
                    playerView.StartPlayerScoreAnimation("2");
                } else if (isBonus)
                {
                    playerView.StartPlayerScoreAnimation("Bonus 20");
                }
                // Runs regardless of which event, if any, was chosen.
                playerView.SetSlotScore(score,wicket);
            });
        }

        protected override bool Filter(LudoEntity entity)
        {
            return entity.isPlayer && entity.hasLudoPlayerView && entity.hasTokens;
        }

        protected override ICollector<LudoEntity> GetTrigger(IContext<LudoEntity> context)
        {
            return context.CreateCollector(LudoMatcher.AllOf(LudoMatcher.Player, LudoMatcher.LudoPlayerView, LudoMatcher.Tokens).AddedOrRemoved());
        }
    }
}
