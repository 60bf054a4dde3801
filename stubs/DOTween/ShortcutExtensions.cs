// Replacement for DOTween (DG.Tweening): DO* shortcuts on transforms, UI graphics and canvas groups, DOKill and DOComplete.
using UnityEngine;
using UnityEngine.UI;

namespace DG.Tweening
{
    public static class ShortcutExtensions
    {
        public static Tweener DOMove(this Transform target, Vector3 endValue, float duration)
        {
            return Make(target, () => target.position, v => target.position = v, endValue, duration);
        }

        public static Tweener DOMoveX(this Transform target, float endValue, float duration)
        {
            return Make(target, () => target.position.x, x =>
            {
                var position = target.position;
                position.x = x;
                target.position = position;
            }, endValue, duration);
        }

        public static Tweener DOScale(this Transform target, Vector3 endValue, float duration)
        {
            return Make(target, () => target.localScale, v => target.localScale = v, endValue, duration);
        }

        public static Tweener DOScale(this Transform target, float endValue, float duration)
        {
            return target.DOScale(new Vector3(endValue, endValue, endValue), duration);
        }

        public static Tweener DORotate(this Transform target, Vector3 endValue, float duration, RotateMode mode = RotateMode.Fast)
        {
            var tweener = new RotateTweener(target, endValue, duration, mode);
            TweenManager.Add(tweener);
            return tweener;
        }

        public static Tweener DOSizeDelta(this RectTransform target, Vector2 endValue, float duration)
        {
            var tweener = new ValueTweener<Vector2>(target, () => target.sizeDelta, v => target.sizeDelta = v, endValue, duration,
                Lerp.Vectors2, v => new Vector2(v, v));
            TweenManager.Add(tweener);
            return tweener;
        }

        public static Tweener DOFade(this Graphic target, float endValue, float duration)
        {
            return Make(target, () => target.color.a, a =>
            {
                var color = target.color;
                color.a = a;
                target.color = color;
            }, endValue, duration);
        }

        public static Tweener DOFade(this CanvasGroup target, float endValue, float duration)
        {
            return Make(target, () => target.alpha, a => target.alpha = a, endValue, duration);
        }

        public static Tweener DOFillAmount(this Image target, float endValue, float duration)
        {
            return Make(target, () => target.fillAmount, v => target.fillAmount = v, endValue, duration);
        }

        public static int DOKill(this Component target, bool complete = false)
        {
            return TweenManager.KillTarget(target, complete);
        }

        /// <summary>
        /// DOTween's DOComplete also takes a withCallbacks flag; this stub has no such parameter.
        /// </summary>
        public static int DOComplete(this Component target)
        {
            return TweenManager.CompleteTarget(target);
        }

        private static Tweener Make(object target, DOGetter<float> getter, DOSetter<float> setter, float endValue, float duration)
        {
            var tweener = new ValueTweener<float>(target, getter, setter, endValue, duration, Lerp.Float, v => v);
            TweenManager.Add(tweener);
            return tweener;
        }

        private static Tweener Make(object target, DOGetter<Vector3> getter, DOSetter<Vector3> setter, Vector3 endValue, float duration)
        {
            var tweener = new ValueTweener<Vector3>(target, getter, setter, endValue, duration, Lerp.Vectors3, v => new Vector3(v, v, v));
            TweenManager.Add(tweener);
            return tweener;
        }
    }
}
