// Replacement for DOTween (DG.Tweening): the Transform shortcuts DOScale, DOMove and DORotate; start values are read when called.
using UnityEngine;

namespace DG.Tweening
{
    /// <summary>
    /// Each builds a self-registering Tweener interpolating the captured start toward endValue by
    /// eased progress.
    /// </summary>
    public static class ShortcutExtensions
    {
        public static Tweener DOScale(this Transform target, Vector3 endValue, float duration)
        {
            Vector3 from = target.localScale;
            return new Tweener(target, duration, p => target.localScale = from + (endValue - from) * p);
        }

        public static Tweener DOMove(this Transform target, Vector3 endValue, float duration)
        {
            Vector3 from = target.position;
            return new Tweener(target, duration, p => target.position = from + (endValue - from) * p);
        }

        public static Tweener DORotate(this Transform target, Vector3 endValue, float duration)
        {
            Quaternion from = target.rotation;
            Quaternion to = Quaternion.Euler(endValue);
            return new Tweener(target, duration, p => target.rotation = Quaternion.Slerp(from, to, p));
        }
    }
}
