// Replacement for DOTween (DG.Tweening): chainable settings and callbacks on tweens and sequences.
namespace DG.Tweening
{
    public static class TweenSettingsExtensions
    {
        public static T SetEase<T>(this T tween, Ease ease) where T : Tween
        {
            tween.ease = ease;
            return tween;
        }

        public static T SetDelay<T>(this T tween, float delay) where T : Tween
        {
            tween.delay = delay;
            return tween;
        }

        public static T SetLoops<T>(this T tween, int loops) where T : Tweener
        {
            return tween.SetLoops(loops, LoopType.Restart);
        }

        /// <summary>
        /// Unlike DOTween, where SetLoops accepts any Tween including sequences, this stub accepts
        /// only Tweeners and has no null check.
        /// </summary>
        public static T SetLoops<T>(this T tween, int loops, LoopType loopType) where T : Tweener
        {
            // -1 loops forever; 0 plays once, like 1.
            tween.loops = loops < 0 ? -1 : System.Math.Max(1, loops);
            tween.loopType = loopType;
            return tween;
        }

        public static T From<T>(this T tween, float fromValue) where T : Tweener
        {
            tween.SetStartFrom(fromValue);
            return tween;
        }

        public static T OnComplete<T>(this T tween, TweenCallback action) where T : Tween
        {
            tween.onComplete = action;
            return tween;
        }
    }
}
