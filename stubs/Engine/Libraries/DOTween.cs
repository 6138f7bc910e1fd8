// Stands in for DOTween (DG.Tweening): float tweens run on the player's clock.
using System;
using StandIn;
using UnityEngine;

namespace DG.Tweening
{
    public delegate T DOGetter<out T>();
    public delegate void DOSetter<in T>(T pNewValue);

    public enum Ease { Linear }

    public class Tweener
    {
        internal Ease ease;
    }

    public static class DOTween
    {
        /// <summary>Moves a value from its getter's value to endValue over duration seconds.</summary>
        public static Tweener To(DOGetter<float> getter, DOSetter<float> setter, float endValue, float duration)
        {
            Tweener tween = new Tweener();
            float start = getter(), elapsed = 0;
            Action step = null;
            step = () =>
            {
                elapsed += Time.deltaTime;
                float t = duration <= 0 ? 1 : Math.Min(1, elapsed / duration);
                setter(start + (endValue - start) * t);
                if (t >= 1) Host.Frame -= step;
            };
            Host.Frame += step;
            return tween;
        }
    }

    public static class TweenSettingsExtensions
    {
        public static T SetEase<T>(this T t, Ease ease) where T : Tweener
        {
            t.ease = ease;
            return t;
        }
    }
}
