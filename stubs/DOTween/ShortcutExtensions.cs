// Stand-in for DOTween's Transform shortcuts: DOTween is not here. Each tween runs on the frame
// clock from a kept [DOTween] object, moves the transform over the duration and ends on the
// target; it stops if the transform is destroyed.
using System;
using System.Collections;
using UnityEngine;

namespace DG.Tweening
{
    public static class ShortcutExtensions
    {
        private static Runner runner;

        public static void DOLocalMove(this Transform target, Vector3 endValue, float duration)
        {
            Vector3 start = target.localPosition;
            Run(target, duration, t => target.localPosition = Lerp(start, endValue, t, 0));
        }

        // Jumps numJumps times, jumpPower high, on the way to endValue.
        public static void DOLocalJump(this Transform target, Vector3 endValue, float jumpPower, int numJumps, float duration)
        {
            Vector3 start = target.localPosition;
            Run(target, duration, t => target.localPosition = Lerp(start, endValue, t, jumpPower * (float)Math.Abs(Math.Sin(Math.PI * numJumps * t))));
        }

        // Turns back and forth about z, vibrato times, fading out, and ends where it began.
        public static void DOShakeRotation(this Transform target, float duration, float strength, int vibrato, float randomness)
        {
            Vector3 start = target.localEulerAngles;
            Run(target, duration, t => target.localEulerAngles = new Vector3(start.x, start.y, start.z + strength * (1 - t) * (float)Math.Sin(2 * Math.PI * vibrato * t)));
        }

        private static Vector3 Lerp(Vector3 a, Vector3 b, float t, float lift)
        {
            return new Vector3(a.x + (b.x - a.x) * t, a.y + (b.y - a.y) * t + lift, a.z + (b.z - a.z) * t);
        }

        private static void Run(Transform target, float duration, Action<float> apply)
        {
            if (runner == null) {
                GameObject go = new GameObject("[DOTween]");
                UnityEngine.Object.DontDestroyOnLoad(go);
                runner = go.AddComponent<Runner>();
            }
            runner.StartCoroutine(Tween(target, duration, apply));
        }

        private static IEnumerator Tween(Transform target, float duration, Action<float> apply)
        {
            for (float elapsed = 0; target != null; elapsed += Time.deltaTime) {
                apply(Math.Min(1f, elapsed / duration));
                if (elapsed >= duration) {
                    yield break;
                }
                yield return null;
            }
        }

        private class Runner : MonoBehaviour
        {
        }
    }
}
