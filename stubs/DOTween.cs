// Stand-in for DOTween (DG.Tweening): DOTween.To tweens a value with DOTween's default ease (OutQuad),
// stepped by the player loop (PlayerLoop.onUpdate, or onFixedStep for UpdateType.Fixed); Kill stops it.
using System;
using System.Collections.Generic;
using UnityEngine;

namespace DG.Tweening
{
    public delegate T DOGetter<out T>();
    public delegate void DOSetter<in T>(T pNewValue);

    public enum UpdateType { Normal, Late, Fixed, Manual }

    public abstract class Tween
    {
        internal UpdateType updateType = UpdateType.Normal;
        internal bool active = true;
        internal abstract void Step(float deltaTime);

        public void Kill()
        {
            active = false;
            DOTween.tweens.Remove(this);
        }
    }

    public class Tweener : Tween
    {
        private readonly DOGetter<float> _getter;
        private readonly DOSetter<float> _setter;
        private readonly float _endValue;
        private readonly float _duration;
        private float _startValue;
        private float _elapsed;
        private bool _started;

        internal Tweener(DOGetter<float> getter, DOSetter<float> setter, float endValue, float duration)
        {
            _getter = getter;
            _setter = setter;
            _endValue = endValue;
            _duration = duration;
        }

        internal override void Step(float deltaTime)
        {
            // As in DOTween, the start value is read when the tween first updates.
            if (!_started)
            {
                _started = true;
                _startValue = _getter();
            }
            _elapsed += deltaTime;
            var t = _duration <= 0f ? 1f : Mathf.Clamp01(_elapsed / _duration);
            _setter(_startValue + (_endValue - _startValue) * (t * (2f - t)));
            if (t >= 1f) Kill();
        }
    }

    public static class DOTween
    {
        internal static readonly List<Tween> tweens = new List<Tween>();

        public static Tweener To(DOGetter<float> getter, DOSetter<float> setter, float endValue, float duration)
        {
            var tween = new Tweener(getter, setter, endValue, duration);
            tweens.Add(tween);
            // Hooked again on every new tween, since PlayerLoop.Clear drops the hooks.
            PlayerLoop.onUpdate -= UpdateNormal;
            PlayerLoop.onUpdate += UpdateNormal;
            PlayerLoop.onFixedStep -= UpdateFixed;
            PlayerLoop.onFixedStep += UpdateFixed;
            return tween;
        }

        private static void UpdateNormal() => Update(false, Time.deltaTime);
        private static void UpdateFixed() => Update(true, Time.fixedDeltaTime);

        private static void Update(bool fixedStep, float deltaTime)
        {
            // Tweens set to Late or Manual are stepped here with the normal update, unlike
            // DOTween, which steps Late tweens in LateUpdate and Manual ones only through
            // DOTween.ManualUpdate.
            foreach (var tween in tweens.ToArray())
                if (tween.active && (tween.updateType == UpdateType.Fixed) == fixedStep) tween.Step(deltaTime);
        }
    }

    public static class TweenSettingsExtensions
    {
        public static T SetUpdate<T>(this T t, UpdateType updateType) where T : Tween
        {
            t.updateType = updateType;
            return t;
        }
    }
}
