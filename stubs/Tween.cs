// Stand-in for the DigitalRuby.Tween asset: Vector3 tweens on a GameObject, advanced every frame by
// the engine's clock; a new tween under the key of a running one replaces it.
using System;
using System.Collections.Generic;
using UnityEngine;

namespace DigitalRuby.Tween
{
    public static class TweenScaleFunctions
    {
        public static readonly Func<float, float> QuarticEaseOut = t => 1f - (1f - t) * (1f - t) * (1f - t) * (1f - t);
    }

    public class Vector3Tween
    {
        internal GameObject target;
        internal Vector3 start;
        internal Vector3 end;
        internal float duration;
        internal float elapsed;
        internal Func<float, float> scaleFunc;
        internal Action<Vector3Tween> progress;
        internal Action<Vector3Tween> completion;

        public Vector3 CurrentValue { get; internal set; }
    }

    public static class TweenFactory
    {
        static TweenRunner runner;

        public static Vector3Tween Tween(this GameObject obj, object key, Vector3 start, Vector3 end, float duration,
            Func<float, float> scaleFunc, Action<Vector3Tween> progress, Action<Vector3Tween> completion)
        {
            if (!runner)
            {
                runner = new GameObject("TweenFactory").AddComponent<TweenRunner>();
            }
            Vector3Tween tween = new Vector3Tween { target = obj, start = start, end = end, duration = duration, scaleFunc = scaleFunc, progress = progress, completion = completion, CurrentValue = start };
            runner.tweens[key] = tween;
            return tween;
        }
    }

    internal class TweenRunner : MonoBehaviour
    {
        internal readonly Dictionary<object, Vector3Tween> tweens = new Dictionary<object, Vector3Tween>();

        void Update()
        {
            foreach (KeyValuePair<object, Vector3Tween> pair in new List<KeyValuePair<object, Vector3Tween>>(tweens))
            {
                Vector3Tween tween = pair.Value;
                Vector3Tween current;
                if (!tweens.TryGetValue(pair.Key, out current) || current != tween) continue;
                if (!tween.target)
                {
                    tweens.Remove(pair.Key);
                    continue;
                }
                tween.elapsed += Time.deltaTime;
                float t = tween.duration > 0f ? Math.Min(1f, tween.elapsed / tween.duration) : 1f;
                tween.CurrentValue = Vector3.Lerp(tween.start, tween.end, tween.scaleFunc(t));
                tween.progress(tween);
                if (t >= 1f)
                {
                    tweens.Remove(pair.Key);
                    tween.completion(tween);
                }
            }
        }
    }
}
