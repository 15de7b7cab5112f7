// Replacement for DOTween (namespace DG.Tweening), written for the engine stand-in: the transform
// tweens, sequences and loops the scripts use. A tween takes its start value when it starts, eases
// linearly and advances on EngineHost.Step frames.
using System;
using System.Collections.Generic;
using UnityEngine;

namespace DG.Tweening
{
    public static class DOTween
    {
        // The tweens that play by themselves: each one not appended to a sequence.
        internal static List<Tween> playing = new List<Tween>();

        public static Sequence Sequence()
        {
            return new Sequence();
        }

        internal static void tick(float deltaTime)
        {
            foreach (Tween tween in playing.ToArray())
            {
                float left = deltaTime;
                while (tween.advance(ref left))
                {
                    if (tween.loops != -1 && ++tween.completedLoops >= tween.loops)
                    {
                        playing.Remove(tween);
                        break;
                    }
                    tween.restart();
                    if (left <= 0)
                    {
                        break;
                    }
                }
            }
        }
    }

    public class Tween
    {
        internal int loops = 1;
        internal int completedLoops;

        internal Tween()
        {
            DOTween.playing.Add(this);
        }

        // -1 loops forever, each loop restarting from the start values.
        public Tween SetLoops(int loops)
        {
            this.loops = loops;
            return this;
        }

        // Plays deltaTime on; true once finished, with deltaTime left holding the time not used.
        internal virtual bool advance(ref float deltaTime)
        {
            return true;
        }

        internal virtual void restart()
        {
        }
    }

    public class Tweener : Tween
    {
        float duration;
        float elapsed;
        // Takes the start value and gives what sets the value at a fraction of the way.
        Func<Action<float>> begin;
        Action<float> apply;

        internal Tweener(float duration, Func<Action<float>> begin)
        {
            this.duration = duration;
            this.begin = begin;
        }

        internal override bool advance(ref float deltaTime)
        {
            if (apply == null)
            {
                apply = begin();
            }
            elapsed += deltaTime;
            if (elapsed < duration)
            {
                apply(elapsed / duration);
                deltaTime = 0;
                return false;
            }
            apply(1);
            deltaTime = elapsed - duration;
            return true;
        }

        internal override void restart()
        {
            elapsed = 0;
        }
    }

    public class Sequence : Tween
    {
        List<Tween> children = new List<Tween>();
        int current;

        public Sequence Append(Tween tween)
        {
            DOTween.playing.Remove(tween);
            children.Add(tween);
            return this;
        }

        internal override bool advance(ref float deltaTime)
        {
            while (current < children.Count)
            {
                if (!children[current].advance(ref deltaTime))
                {
                    return false;
                }
                current++;
            }
            return true;
        }

        internal override void restart()
        {
            current = 0;
            foreach (Tween child in children)
            {
                child.restart();
            }
        }
    }

    public static class TweenExtensions
    {
        // Not null, not yet finished, nor killed (for a tween playing by itself).
        public static bool IsActive(this Tween tween)
        {
            return tween != null && DOTween.playing.Contains(tween);
        }
    }

    public static class TransformTweens
    {
        public static Tweener DOLocalMoveX(this Transform target, float endValue, float duration)
        {
            return new Tweener(duration, () =>
            {
                float from = target.localPosition.x;
                return t =>
                {
                    Vector3 pos = target.localPosition;
                    target.localPosition = new Vector3(Mathf.Lerp(from, endValue, t), pos.y, pos.z);
                };
            });
        }

        public static Tweener DORotate(this Transform target, Vector3 endValue, float duration)
        {
            return new Tweener(duration, () =>
            {
                Vector3 from = target.eulerAngles;
                return t =>
                {
                    target.eulerAngles = from + (endValue - from) * t;
                };
            });
        }
    }
}
