// Stand-in for DG.Tweening (DOTween, a tweening library; not here): linear tweens and sequences that
// advance with the player loop's scaled time, with loops, From, auto-kill, Restart, Kill, DOKill
// and OnComplete, and the shortcut methods the game calls.
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using Object = UnityEngine.Object;

namespace DG.Tweening
{
    public delegate void TweenCallback();

    public enum LoopType
    {
        Restart, Yoyo
    }

    public abstract class Tween
    {
        internal float mDuration;
        internal float mElapsed;
        internal int mLoops = 1;
        internal LoopType mLoopType;
        internal bool mAutoKill = true;
        internal bool mStarted;
        internal bool mComplete;
        internal bool mKilled;
        internal bool mNested;
        internal TweenCallback mOnComplete;

        internal float LoopedDuration => mDuration * Math.Max(1, mLoops);

        /// <summary>Stops the tween where it is (or at its end, with OnComplete, when complete is true).</summary>
        public void Kill(bool complete = false)
        {
            if (mKilled)
            {
                return;
            }
            if (complete && !mComplete)
            {
                mElapsed = mLoops < 0 ? mDuration : LoopedDuration;
                Goto(mElapsed);
                Complete();
            }
            mKilled = true;
        }

        /// <summary>Back to the start values, playing again (a killed tween stays dead).</summary>
        public void Restart()
        {
            if (mKilled)
            {
                return;
            }
            mElapsed = 0f;
            mComplete = false;
            Goto(0f);
        }

        internal void Advance(float dt)
        {
            if (mComplete || mKilled)
            {
                return;
            }
            mElapsed += dt;
            if (mDuration <= 0f || (mLoops >= 0 && mElapsed >= LoopedDuration - 1e-5f))
            {
                mElapsed = mDuration <= 0f ? 0f : LoopedDuration;
                Goto(mElapsed);
                Complete();
            }
            else
            {
                Goto(mElapsed);
            }
        }

        /// <summary>Applies the position elapsed seconds in, loops included.</summary>
        internal void Goto(float elapsed)
        {
            if (!mStarted)
            {
                mStarted = true;
                Startup();
            }
            if (mDuration <= 0f)
            {
                Apply(1f);
                return;
            }
            int loop = (int)Math.Floor(elapsed / mDuration);
            float position = elapsed - loop * mDuration;
            if (mLoops >= 0 && loop >= Math.Max(1, mLoops))
            {
                loop = Math.Max(1, mLoops) - 1;
                position = mDuration;
            }
            if (mLoopType == LoopType.Yoyo && loop % 2 == 1)
            {
                position = mDuration - position;
            }
            Apply(position / mDuration);
        }

        private void Complete()
        {
            mComplete = true;
            if (mAutoKill)
            {
                mKilled = true;
            }
            mOnComplete?.Invoke();
        }

        internal abstract void Startup();
        internal abstract void Apply(float t);
        internal abstract bool TargetGone { get; }
    }

    /// <summary>
    /// Tweens one value of a target from its value at the first update (or, with From, from the
    /// given value back to the current one) to the end value.
    /// </summary>
    public class Tweener : Tween
    {
        internal Action mStartup;
        internal Action mFrom;
        internal Action<float> mApply;
        internal Object mTarget;

        internal override void Startup() => mStartup();
        internal override void Apply(float t) => mApply(t);
        internal override bool TargetGone => !mTarget;

        internal static Tweener Create<T>(Object target, Func<T> get, Action<T> set, T end, float duration, Func<T, T, float, T> lerp)
        {
            T from = default(T);
            T to = end;
            Tweener tween = new Tweener { mTarget = target, mDuration = duration };
            tween.mStartup = () => from = get();
            tween.mFrom = () =>
            {
                to = get();
                from = end;
                set(from);
            };
            tween.mApply = t => set(lerp(from, to, t));
            DOTween.sTweens.Add(tween);
            return tween;
        }
    }

    public sealed class Sequence : Tween
    {
        private readonly List<(float start, Tween tween)> mItems = new List<(float, Tween)>();

        /// <summary>Adds the tween at the end of the sequence; from then on the sequence plays it.</summary>
        public Sequence Append(Tween t)
        {
            t.mNested = true;
            mItems.Add((mDuration, t));
            mDuration += t.LoopedDuration;
            return this;
        }

        internal override void Startup()
        {
        }

        internal override void Apply(float t)
        {
            float elapsed = t * mDuration;
            for (int i = mItems.Count - 1; i >= 0; i--)
            {
                if (mItems[i].start > elapsed && mItems[i].tween.mStarted)
                {
                    mItems[i].tween.Goto(0f);
                }
            }
            foreach ((float start, Tween tween) in mItems)
            {
                if (start <= elapsed)
                {
                    float local = Math.Min(elapsed - start, tween.LoopedDuration);
                    tween.Goto(local);
                    if (local < tween.LoopedDuration)
                    {
                        tween.mComplete = false;
                    }
                    else if (!tween.mComplete)
                    {
                        tween.mComplete = true;
                        tween.mOnComplete?.Invoke();
                    }
                }
            }
        }

        internal override bool TargetGone => mItems.Exists(item => item.tween.TargetGone);
    }

    public static class DOTween
    {
        internal static readonly List<Tween> sTweens = new List<Tween>();

        public static Sequence Sequence()
        {
            Sequence sequence = new Sequence();
            sTweens.Add(sequence);
            return sequence;
        }

        /// <summary>Called by the player loop after the Updates of a frame.</summary>
        internal static void Update(float dt)
        {
            foreach (Tween tween in sTweens.ToArray())
            {
                if (!tween.mKilled && !tween.mNested && tween.TargetGone)
                {
                    tween.mKilled = true;
                }
                if (tween.mKilled || tween.mNested)
                {
                    sTweens.Remove(tween);
                    continue;
                }
                try
                {
                    tween.Advance(dt);
                }
                catch (Exception e)
                {
                    UnityEngine.Debug.LogException(e);
                    tween.mKilled = true;
                }
            }
        }

        internal static void Clear() => sTweens.Clear();
    }

    public static class TweenSettingsExtensions
    {
        public static T SetAutoKill<T>(this T t, bool autoKillOnCompletion = true) where T : Tween
        {
            t.mAutoKill = autoKillOnCompletion;
            return t;
        }

        /// <summary>-1 loops forever.</summary>
        public static T SetLoops<T>(this T t, int loops, LoopType loopType = LoopType.Restart) where T : Tween
        {
            t.mLoops = loops == 0 ? 1 : loops;
            t.mLoopType = loopType;
            return t;
        }

        public static T OnComplete<T>(this T t, TweenCallback action) where T : Tween
        {
            t.mOnComplete = action;
            return t;
        }

        /// <summary>Plays from the given value back to the current one, which is applied at once.</summary>
        public static T From<T>(this T t) where T : Tweener
        {
            if (!t.mStarted)
            {
                t.mStarted = true;
                t.mFrom();
            }
            return t;
        }
    }

    public static class ShortcutExtensions
    {
        /// <summary>
        /// Every shortcut here moves linearly, and there is no SetEase; DOTween's own tweens follow
        /// its default ease, OutQuad, unless another ease is set.
        /// </summary>
        private static float Lerp(float a, float b, float t) => a + (b - a) * t;

        /// <summary>Kills the running tweens of the target (completing them first when complete is true); returns how many.</summary>
        public static int DOKill(this Component target, bool complete = false)
        {
            List<Tween> tweens = DOTween.sTweens.FindAll(t => t is Tweener tweener && tweener.mTarget == target && !t.mKilled);
            tweens.ForEach(t => t.Kill(complete));
            return tweens.Count;
        }

        public static Tweener DOFade(this Image target, float endValue, float duration)
        {
            return Tweener.Create(target, () => target.color.a, a => target.color = new Color(target.color.r, target.color.g, target.color.b, a), endValue, duration, Lerp);
        }

        public static Tweener DOAnchorPosY(this RectTransform target, float endValue, float duration)
        {
            return Tweener.Create(target, () => target.anchoredPosition.y, y => target.anchoredPosition = new Vector2(target.anchoredPosition.x, y), endValue, duration, Lerp);
        }

        public static Tweener DOScale(this Transform target, float endValue, float duration)
        {
            return target.DOScale(new Vector3(endValue, endValue, endValue), duration);
        }

        public static Tweener DOScale(this Transform target, Vector3 endValue, float duration)
        {
            return Tweener.Create(target, () => target.localScale, s => target.localScale = s, endValue, duration, Vector3.LerpUnclamped);
        }

        public static Tweener DOScaleY(this Transform target, float endValue, float duration)
        {
            return Tweener.Create(target, () => target.localScale.y, y => target.localScale = new Vector3(target.localScale.x, y, target.localScale.z), endValue, duration, Lerp);
        }

        public static Tweener DOLocalMove(this Transform target, Vector3 endValue, float duration)
        {
            return Tweener.Create(target, () => target.localPosition, p => target.localPosition = p, endValue, duration, Vector3.LerpUnclamped);
        }

        public static Tweener DOMove(this Transform target, Vector3 endValue, float duration)
        {
            return Tweener.Create(target, () => target.position, p => target.position = p, endValue, duration, Vector3.LerpUnclamped);
        }

        public static Tweener DORotateQuaternion(this Transform target, Quaternion endValue, float duration)
        {
            return Tweener.Create(target, () => target.rotation, r => target.rotation = r, endValue, duration, Quaternion.SlerpUnclamped);
        }

        public static Tweener DOOrthoSize(this Camera target, float endValue, float duration)
        {
            return Tweener.Create(target, () => target.orthographicSize, s => target.orthographicSize = s, endValue, duration, Lerp);
        }
    }
}
