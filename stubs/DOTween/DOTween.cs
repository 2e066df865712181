// Replacement for DOTween (DG.Tweening): the live tween list, and the hidden "[DOTween]" object whose Update advances it.
using System.Collections.Generic;
using UnityEngine;

namespace DG.Tweening
{
    public static class DOTween
    {
        static readonly List<Tween> tweens = new List<Tween>();
        static DOTweenUpdater updater;

        internal static void Add(Tween tween)
        {
            // Made again after the engine destroyed it (e.g. on a scene reset).
            if (updater == null) updater = new GameObject("[DOTween]").AddComponent<DOTweenUpdater>();
            tweens.Add(tween);
        }

        public static bool IsTweening(object target)
        {
            foreach (Tween t in tweens)
                if (ReferenceEquals(t.target, target) && t.target != null) return true;
            return false;
        }

        internal static void Step()
        {
            // A snapshot, as callbacks may start new tweens.
            foreach (Tween t in tweens.ToArray())
            {
                if (t.target == null) { tweens.Remove(t); continue; }
                float dt = t.isIndependentUpdate ? Time.unscaledDeltaTime : Time.deltaTime;
                if (t.Advance(dt)) tweens.Remove(t);
            }
        }
    }

    internal sealed class DOTweenUpdater : MonoBehaviour
    {
        void Update() { DOTween.Step(); }
    }
}
