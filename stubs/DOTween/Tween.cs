// Replacement for DOTween (DG.Tweening): tweens of a Transform's scale, position and rotation, eased, looped, with a completion callback.
using System;
using UnityEngine;

namespace DG.Tweening
{
    /// <summary>
    /// A tween applies the eased fraction of its current loop, mirrored on odd Yoyo loops; unlike
    /// DOTween, ease defaults to Linear, not OutQuad, and loop type to Yoyo, not Restart.
    /// </summary>
    public delegate void TweenCallback();

    public enum Ease { Linear, OutExpo, InOutSine, OutElastic }

    public enum LoopType { Yoyo }

    public abstract class Tween
    {
        internal UnityEngine.Object target;
        internal float duration;
        internal float elapsed;
        internal Ease ease = Ease.Linear;
        internal bool isIndependentUpdate;
        internal int loops = 1;
        internal LoopType loopType = LoopType.Yoyo;
        internal TweenCallback onComplete;

        internal abstract void Apply(float eased);

        // Advances by dt; true once the tween has ended (final value applied, callback called).
        internal bool Advance(float dt)
        {
            elapsed += dt;
            // Unlike DOTween, where -1 loops forever, negative loops make this bound negative,
            // ending the tween at once.
            if (elapsed >= duration * loops)
            {
                // A Yoyo with an even loop count ends back at the start.
                Apply(loopType == LoopType.Yoyo && loops % 2 == 0 ? 0f : 1f);
                if (onComplete != null) onComplete();
                return true;
            }
            int loop = (int)(elapsed / duration);
            float t = (elapsed - loop * duration) / duration;
            if (loopType == LoopType.Yoyo && loop % 2 == 1) t = 1f - t;
            Apply(Evaluate(ease, t));
            return false;
        }

        static float Evaluate(Ease ease, float t)
        {
            switch (ease)
            {
                case Ease.OutExpo: return t >= 1f ? 1f : 1f - Mathf.Pow(2f, -10f * t);
                case Ease.InOutSine: return (1f - Mathf.Cos(Mathf.PI * t)) / 2f;
                case Ease.OutElastic:
                    if (t <= 0f || t >= 1f) return t <= 0f ? 0f : 1f;
                    return Mathf.Pow(2f, -10f * t) * Mathf.Sin((t * 10f - 0.75f) * (2f * Mathf.PI / 3f)) + 1f;
                default: return t;
            }
        }
    }

    public sealed class Tweener : Tween
    {
        readonly Action<float> setter;

        internal Tweener(UnityEngine.Object target, float duration, Action<float> setter)
        {
            this.target = target;
            this.duration = duration;
            this.setter = setter;
            DOTween.Add(this);
        }

        internal override void Apply(float eased) { setter(eased); }
    }

    public static class TweenSettingsExtensions
    {
        public static T SetEase<T>(this T t, Ease ease) where T : Tween { t.ease = ease; return t; }

        public static T SetUpdate<T>(this T t, bool isIndependentUpdate) where T : Tween
        {
            t.isIndependentUpdate = isIndependentUpdate;
            return t;
        }

        public static T SetLoops<T>(this T t, int loops, LoopType loopType) where T : Tween
        {
            t.loops = loops;
            t.loopType = loopType;
            return t;
        }

        public static T OnComplete<T>(this T t, TweenCallback action) where T : Tween { t.onComplete = action; return t; }
    }
}
