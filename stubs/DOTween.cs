// Stand-in for DOTween: tweens that interpolate each frame in scaled time (unscaled with
// SetUpdate(true)), times DOTween.timeScale, with eases, loops and OnComplete; only the shortcuts the
// scripts call. A tween whose target is destroyed is killed.
using System;
using System.Collections.Generic;
using DG.Tweening.Core;
using DG.Tweening.Plugins.Options;
using UnityEngine;
using UnityEngine.UI;

namespace DG.Tweening
{
    public delegate void TweenCallback();
    public enum Ease { OutQuad, Linear, OutBack }
    public enum LoopType { Restart, Yoyo }
    public enum ScrambleMode { None }

    public static class DOTween
    {
        public static float timeScale = 1;
    }

    public class Tween
    {
        internal UnityEngine.Object target;
        internal Action<float> apply;
        internal float duration, elapsed;
        internal int loops = 1, loopsDone;
        internal LoopType loopType;
        internal Ease ease = Ease.OutQuad;
        internal bool unscaled, killed;
        internal TweenCallback onComplete;

        public void Kill() { killed = true; }
    }

    public class Tweener : Tween { }

    public static class TweenSettingsExtensions
    {
        public static T OnComplete<T>(this T t, TweenCallback action) where T : Tween { t.onComplete = action; return t; }
        public static T SetEase<T>(this T t, Ease ease) where T : Tween { t.ease = ease; return t; }
        public static T SetUpdate<T>(this T t, bool isIndependentUpdate) where T : Tween { t.unscaled = isIndependentUpdate; return t; }
        public static T SetLoops<T>(this T t, int loops, LoopType loopType) where T : Tween
        {
            t.loops = loops;
            t.loopType = loopType;
            return t;
        }
    }

    public static class ShortcutExtensions
    {
        static float Lerp(float a, float b, float p) => a + (b - a) * p;

        public static Tweener DOMove(this Transform t, Vector3 to, float duration)
        {
            var from = t.position;
            return TweenRunner.Add(t, duration, p => t.position = Vector3.LerpUnclamped(from, to, p));
        }
        public static Tweener DOMoveX(this Transform t, float to, float duration)
        {
            var from = t.position;
            return TweenRunner.Add(t, duration, p => t.position = new Vector3(Lerp(from.x, to, p), t.position.y, t.position.z));
        }
        public static Tweener DOMoveY(this Transform t, float to, float duration)
        {
            var from = t.position;
            return TweenRunner.Add(t, duration, p => t.position = new Vector3(t.position.x, Lerp(from.y, to, p), t.position.z));
        }
        public static Tweener DOLocalMoveX(this Transform t, float to, float duration)
        {
            var from = t.localPosition.x;
            return TweenRunner.Add(t, duration, p => t.localPosition.x = Lerp(from, to, p));
        }
        public static Tweener DOScale(this Transform t, float to, float duration) => t.DOScale(new Vector3(to, to, to), duration);
        public static Tweener DOScale(this Transform t, Vector3 to, float duration)
        {
            var from = t.localScale;
            return TweenRunner.Add(t, duration, p => t.localScale = Vector3.LerpUnclamped(from, to, p));
        }
        public static Tweener DOFade(this Graphic g, float to, float duration)
        {
            var from = g.color.a;
            return TweenRunner.Add(g, duration, p => g.color.a = Lerp(from, to, p));
        }
        /// <summary>
        /// richTextEnabled and scrambleMode are ignored here: the string is cut by character count,
        /// so rich-text tags appear half-typed. DOTween's DOText keeps tags whole when
        /// richTextEnabled is true.
        /// </summary>
        public static Tweener DOText(this Text t, string to, float duration, bool richTextEnabled = true, ScrambleMode scrambleMode = ScrambleMode.None) =>
            TweenRunner.Add(t, duration, p => t.text = to.Substring(0, (int)Math.Round(to.Length * Math.Clamp(p, 0, 1))));
        public static Tweener DOValue(this Slider s, float to, float duration)
        {
            var from = s.value;
            return TweenRunner.Add(s, duration, p => s.value = Lerp(from, to, p));
        }
    }
}

namespace DG.Tweening.Core
{
    /// <summary>Moves every running tween on by one frame of the engine's player loop.</summary>
    public static class TweenRunner
    {
        static readonly List<Tween> tweens = new List<Tween>();

        internal static Tweener Add(UnityEngine.Object target, float duration, Action<float> apply)
        {
            var t = new Tweener { target = target, duration = duration, apply = apply };
            tweens.Add(t);
            return t;
        }

        internal static void Clear() => tweens.Clear();

        internal static void Tick()
        {
            foreach (var t in tweens.ToArray())
            {
                if (t.killed || t.target == null)
                {
                    t.killed = true;
                    continue;
                }
                t.elapsed += (t.unscaled ? Time.unscaledDeltaTime : Time.deltaTime) * DOTween.timeScale;
                bool end = false;
                while (!end && t.elapsed >= t.duration)
                {
                    t.loopsDone++;
                    if (t.loops >= 0 && t.loopsDone >= t.loops) end = true;
                    else t.elapsed -= t.duration;
                }
                int loop = end ? t.loopsDone - 1 : t.loopsDone;
                float x = end ? 1 : t.elapsed / t.duration;
                if (t.loopType == LoopType.Yoyo && loop % 2 == 1) x = 1 - x;
                Engine.Call(() => t.apply(EaseCurve.Evaluate(t.ease, x)));
                if (end)
                {
                    t.killed = true;
                    if (t.onComplete != null) Engine.Call(() => t.onComplete());
                }
            }
            tweens.RemoveAll(t => t.killed);
        }
    }
}

namespace DG.Tweening.Plugins.Options
{
    public static class EaseCurve
    {
        public static float Evaluate(Ease ease, float x)
        {
            switch (ease)
            {
                case Ease.Linear: return x;
                case Ease.OutBack:
                    const float s = 1.70158f;
                    x -= 1;
                    return x * x * ((s + 1) * x + s) + 1;
                default: return x * (2 - x);
            }
        }
    }
}
