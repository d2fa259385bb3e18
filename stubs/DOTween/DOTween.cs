// Stand-in for DOTween's scale tween: after its duration on Engine's clock the transform takes the
// end scale and the completion callback runs. No frames in between.
using UnityEngine;

namespace DG.Tweening
{
    public delegate void TweenCallback();

    public class Tweener
    {
        internal TweenCallback onComplete;

        public Tweener OnComplete(TweenCallback action)
        {
            onComplete = action;
            return this;
        }
    }

    public static class ShortcutExtensions
    {
        public static Tweener DOScale(this Transform target, float endValue, float duration)
        {
            Tweener tween = new Tweener();
            Engine.Schedule(target.gameObject, duration, () =>
            {
                target.localScale = new Vector3(endValue, endValue, endValue);
                if (tween.onComplete != null)
                {
                    tween.onComplete();
                }
            });
            return tween;
        }
    }
}
