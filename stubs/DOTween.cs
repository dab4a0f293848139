// Stand-in for DOTween (DG.Tweening), which can't be had here: a small working replacement with only what
// the scripts call. A sequence plays as a coroutine of a runner component on Engine.Frame.
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

namespace DG.Tweening
{
    public delegate void TweenCallback();

    public enum Ease { InBounce, OutBounce }

    public static class DOTween
    {
        class Runner : MonoBehaviour { }

        static Runner runner;

        public static Sequence Sequence()
        {
            var sequence = new Sequence();
            runner ??= new GameObject("[DOTween]").AddComponent<Runner>();
            runner.StartCoroutine(sequence.Play());
            return sequence;
        }

        public static Tween DOMove(this Transform target, Vector3 endValue, float duration) =>
            new Tween { target = target, endValue = endValue, duration = duration };
    }

    public class Tween
    {
        internal Transform target;
        internal Vector3 endValue;
        internal float duration, delay;
        /// <summary>
        /// A tween given no SetEase eases with InBounce here, the enum's first value, where
        /// DOTween's default ease is OutQuad.
        /// </summary>
        internal Ease ease;

        public Tween SetEase(Ease ease) { this.ease = ease; return this; }
        public Tween SetDelay(float delay) { this.delay = delay; return this; }

        // The standard bounce curves.
        internal float Evaluate(float t) => ease == Ease.OutBounce ? OutBounce(t) : 1 - OutBounce(1 - t);

        static float OutBounce(float t)
        {
            if (t < 1 / 2.75f) return Arc(t);
            if (t < 2 / 2.75f) return Arc(t - 1.5f / 2.75f) + 0.75f;
            if (t < 2.5f / 2.75f) return Arc(t - 2.25f / 2.75f) + 0.9375f;
            return Arc(t - 2.625f / 2.75f) + 0.984375f;
        }

        static float Arc(float t) => 7.5625f * t * t;
    }

    public class Sequence
    {
        readonly List<Tween> tweens = new List<Tween>();
        TweenCallback onComplete;

        public Sequence Append(Tween tween) { tweens.Add(tween); return this; }
        public Sequence OnComplete(TweenCallback action) { onComplete = action; return this; }

        // Starts in the next frame and plays the tweens one after another on the sequence's own clock.
        internal IEnumerator Play()
        {
            yield return null;
            float elapsed = Time.deltaTime;
            foreach (var tween in tweens)
            {
                for (; elapsed < tween.delay; elapsed += Time.deltaTime) yield return null;
                elapsed -= tween.delay;
                Vector3 start = tween.target.position;
                for (; ; elapsed += Time.deltaTime)
                {
                    float t = System.Math.Min(elapsed / tween.duration, 1);
                    tween.target.position = start + (tween.endValue - start) * tween.Evaluate(t);
                    if (t >= 1) break;
                    yield return null;
                }
                elapsed -= tween.duration;
            }
            onComplete?.Invoke();
        }
    }
}
