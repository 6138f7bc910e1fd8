// Stands in for FairyGUI's tweens (GTween, GTweener), run with transitions on the player's frame clock.
using System;
using System.Collections.Generic;
using UnityEngine;

namespace FairyGUI
{
    public delegate void GTweenCallback();
    public delegate void GTweenCallback1(GTweener tweener);

    public class TweenValue
    {
        public double d;
    }

    public static class GTween
    {
        public static GTweener To(float startValue, float endValue, float duration)
        {
            GTweener t = new GTweener(startValue, endValue, duration);
            Ticker.Add(t);
            return t;
        }
    }

    /// <summary>A linear tween from start to end; value.d holds the current value.</summary>
    public class GTweener : ITick
    {
        readonly float _start, _end, _duration;
        float _delay, _elapsed;
        bool _started, _killed;
        GTweenCallback _onStart;
        GTweenCallback1 _onUpdate;
        GObject _target;
        Action<float> _setter;

        public TweenValue value { get; } = new TweenValue();

        internal GTweener(float start, float end, float duration)
        {
            _start = start;
            _end = end;
            _duration = duration;
            value.d = start;
        }

        public GTweener SetDelay(float delay) { _delay = delay; return this; }
        public GTweener OnStart(GTweenCallback callback) { _onStart = callback; return this; }
        public GTweener OnUpdate(GTweenCallback1 callback) { _onUpdate = callback; return this; }

        internal GTweener SetTarget(GObject target, Action<float> setter)
        {
            _target = target;
            _setter = setter;
            return this;
        }

        internal void Kill() => _killed = true;

        bool ITick.Tick(float dt)
        {
            if (_killed || (_target != null && _target.disposed)) return false;
            _elapsed += dt;
            if (_elapsed < _delay) return true;
            if (!_started)
            {
                _started = true;
                _onStart?.Invoke();
            }
            float t = _duration <= 0 ? 1 : Math.Min(1, (_elapsed - _delay) / _duration);
            // The value moves linearly here, while FairyGUI's own tweener eases by default
            // (quadratic ease-out), so values between the start and the end differ from
            // FairyGUI's, though both reach the same end value.
            value.d = _start + (_end - _start) * t;
            _setter?.Invoke((float)value.d);
            _onUpdate?.Invoke(this);
            return t < 1;
        }
    }

    internal interface ITick
    {
        /// <summary>Advances by dt seconds; false when done.</summary>
        bool Tick(float dt);
    }

    /// <summary>Runs transitions and tweens once a frame, after the game's own Update, on StandIn.Host.Frame.</summary>
    internal static class Ticker
    {
        static readonly List<ITick> items = new List<ITick>();
        static bool hooked;

        internal static void Add(ITick item)
        {
            if (!hooked)
            {
                hooked = true;
                StandIn.Host.Frame += Run;
            }
            if (!items.Contains(item)) items.Add(item);
        }

        internal static void Remove(ITick item) => items.Remove(item);

        static void Run()
        {
            float dt = Time.deltaTime;
            foreach (ITick item in items.ToArray())
            {
                if (!items.Contains(item)) continue;
                try
                {
                    if (!item.Tick(dt)) items.Remove(item);
                }
                catch (Exception e)
                {
                    items.Remove(item);
                    Debug.LogError(e.ToString());
                }
            }
        }
    }
}
