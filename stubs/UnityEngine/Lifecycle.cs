// Stand-in for UnityEngine (Unity is the host and is not here): the lifecycle messages (Awake,
// OnEnable, Start, Update, ... found by reflection), destruction at the end of the frame, and
// coroutines with their yield instructions.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
    public static partial class Engine
    {
        private enum Phase
        {
            Idle, Input, Update, Coroutines, LateUpdate, EndOfFrame, Gui, Cleanup
        }

        private static readonly List<Coroutine> sCoroutines = new List<Coroutine>();
        private static readonly Dictionary<(Type, string), MethodInfo> sMessages = new Dictionary<(Type, string), MethodInfo>();
        private static Phase sPhase;
        private static int sDefer;

        private static bool Runs(Component c) => !c.mDestroyed && c.mAwoken && c.MessagesEnabled && c.mGameObject.InScene && c.mGameObject.activeInHierarchy;

        private static void SendAll(List<Component> scripts, string message)
        {
            foreach (Component c in scripts)
            {
                if (c.mStarted && Runs(c))
                {
                    Send(c, message);
                }
            }
        }

        /// <summary>
        /// Brings the messages of the object and its children in line with their state: Awake when
        /// first active, OnEnable or OnDisable when that changes, coroutines stopped when inactive.
        /// </summary>
        internal static void Sync(GameObject go)
        {
            if (sDefer == 0 && go.InScene)
            {
                Array.ForEach(go.mComponents.ToArray(), SyncComponent);
                foreach (Transform child in go.transform.mChildren.ToArray())
                {
                    Sync(child.mGameObject);
                }
            }
        }

        internal static void SyncComponent(Component c)
        {
            GameObject go = c.mGameObject;
            if (sDefer > 0 || c.mDestroyed || go is null || !go.InScene)
            {
                return;
            }
            if (!c.mAwoken && go.activeInHierarchy)
            {
                c.mAwoken = true;
                Send(c, "Awake");
            }
            bool on = !c.mDestroyed && c.mAwoken && c.MessagesEnabled && go.activeInHierarchy;
            if (on != c.mEnabledCalled)
            {
                c.mEnabledCalled = on;
                Send(c, on ? "OnEnable" : "OnDisable");
            }
            if (!go.activeInHierarchy)
            {
                StopCoroutines(c, co => true);
            }
        }

        /// <summary>
        /// Calls the message method if the component's class has one (any access level, inherited);
        /// an exception is logged and ends only this call. A Start that is a coroutine runs as one.
        /// </summary>
        internal static void Send(Component c, string message)
        {
            Type type = c.GetType();
            if (!sMessages.TryGetValue((type, message), out MethodInfo method))
            {
                for (Type t = type; method is null && t != typeof(Object); t = t.BaseType)
                {
                    BindingFlags flags = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly;
                    method = t.GetMethod(message, flags, null, Type.EmptyTypes, null);
                }
                sMessages[(type, message)] = method;
            }
            try
            {
                // Any message whose method returns an IEnumerator starts as a coroutine here;
                // Unity runs Start that way but not Awake or Update.
                if (method?.Invoke(c, BindingFlags.DoNotWrapExceptions, null, null, null) is IEnumerator routine && c is MonoBehaviour behaviour)
                {
                    StartCoroutine(behaviour, routine);
                }
            }
            catch (Exception e)
            {
                Debug.LogException(e);
            }
        }

        internal static void QueueDestroy(Object o)
        {
            GameObject go = o as GameObject ?? (o as Component)?.mGameObject;
            if (!(go is null) && go.mAsset)
            {
                Debug.LogError("Destroying assets is not permitted: " + o.name);
            }
            else if (!sPendingDestroy.Contains(o))
            {
                sPendingDestroy.Add(o);
            }
        }

        /// <summary>OnDisable, then OnDestroy (for the whole tree of a GameObject), then the object is gone.</summary>
        private static void DestroyNow(Object o)
        {
            if (o.mDestroyed)
            {
                return;
            }
            if (o is Transform)
            {
                Debug.LogError("Can't destroy Transform component of '" + o.name + "'.");
                return;
            }
            List<Component> components = new List<Component>();
            if (o is GameObject go)
            {
                CollectTree(go.transform, components);
            }
            else if (o is Component component)
            {
                components.Add(component);
            }
            foreach (Component c in components)
            {
                if (c.mEnabledCalled)
                {
                    c.mEnabledCalled = false;
                    Send(c, "OnDisable");
                }
            }
            foreach (Component c in components)
            {
                if (c.mAwoken)
                {
                    Send(c, "OnDestroy");
                }
                StopCoroutines(c, co => true);
            }
            if (o is GameObject root)
            {
                (root.transform.mParent is null ? sRoots : root.transform.mParent.mChildren).RemoveAll(t => ReferenceEquals(t, root.transform));
            }
            else if (o is Component single)
            {
                single.mGameObject.mComponents.RemoveAll(c => ReferenceEquals(c, single));
            }
            foreach (Component c in components)
            {
                c.mDestroyed = true;
                c.mGameObject.mDestroyed |= o is GameObject;
            }
            o.mDestroyed = true;
        }

        private static void CollectTree(Transform t, List<Component> list)
        {
            list.AddRange(t.mGameObject.mComponents);
            foreach (Transform child in t.mChildren)
            {
                CollectTree(child, list);
            }
        }

        internal static Coroutine StartCoroutine(MonoBehaviour owner, IEnumerator routine)
        {
            // A null routine is logged and gives null here, whereas Unity's StartCoroutine throws
            // NullReferenceException for it.
            if (routine is null || !owner.gameObject.InScene || !owner.gameObject.activeInHierarchy)
            {
                string why = routine is null ? "the routine is null" : "the the game object '" + owner.name + "' is inactive!";
                Debug.LogError("Coroutine couldn't be started because " + why);
                return null;
            }
            Coroutine co = new Coroutine(owner, routine);
            sCoroutines.Add(co);
            Advance(co);
            return co;
        }

        internal static void StopCoroutines(Component owner, Predicate<Coroutine> match)
        {
            foreach (Coroutine co in sCoroutines)
            {
                co.mDone |= ReferenceEquals(co.mOwner, owner) && match(co);
            }
        }

        /// <summary>
        /// Runs the coroutine until it waits: a yielded IEnumerator runs as a sub-coroutine at once,
        /// and a finished sub-coroutine lets its parent go on at once.
        /// </summary>
        private static void Advance(Coroutine co)
        {
            while (!co.mDone)
            {
                if (co.mStack.Count == 0)
                {
                    co.mDone = true;
                    return;
                }
                IEnumerator top = co.mStack.Peek();
                bool more;
                try
                {
                    more = top.MoveNext();
                }
                catch (Exception e)
                {
                    Debug.LogException(e);
                    co.mDone = true;
                    return;
                }
                if (!more)
                {
                    co.mStack.Pop();
                    continue;
                }
                co.mFrame = sFrame;
                switch (top.Current)
                {
                    case WaitForSeconds wait:
                        co.mWait = Coroutine.Wait.Time;
                        co.mUntil = sTime + wait.mSeconds;
                        return;
                    case WaitForEndOfFrame _:
                        co.mWait = Coroutine.Wait.EndOfFrame;
                        co.mFrame = sPhase >= Phase.Input && sPhase < Phase.EndOfFrame ? sFrame : sFrame + 1;
                        return;
                    case Coroutine other when !other.mDone:
                        co.mWait = Coroutine.Wait.Other;
                        co.mWaitFor = other;
                        return;
                    case Coroutine _:
                        continue;
                    case IEnumerator nested:
                        co.mStack.Push(nested);
                        continue;
                    default:
                        co.mWait = Coroutine.Wait.Frame;
                        return;
                }
            }
        }

        private static void ResumeCoroutines(bool endOfFrame)
        {
            foreach (Coroutine co in sCoroutines.ToArray())
            {
                if (!co.mDone && (!co.mOwner || !co.mOwner.gameObject.activeInHierarchy))
                {
                    co.mDone = true;
                }
                if (co.mDone)
                {
                    continue;
                }
                bool ready = endOfFrame
                    ? co.mWait == Coroutine.Wait.EndOfFrame && co.mFrame <= sFrame
                    : (co.mWait == Coroutine.Wait.Frame && sFrame > co.mFrame)
                        || (co.mWait == Coroutine.Wait.Time && sFrame > co.mFrame && sTime >= co.mUntil - 1e-6)
                        || (co.mWait == Coroutine.Wait.Other && co.mWaitFor.mDone);
                if (ready)
                {
                    Advance(co);
                }
            }
        }
    }

    public class YieldInstruction
    {
    }

    /// <summary>A running coroutine; yielding it waits until it has finished.</summary>
    public sealed class Coroutine : YieldInstruction
    {
        internal enum Wait
        {
            Frame, Time, EndOfFrame, Other
        }

        internal readonly MonoBehaviour mOwner;
        internal readonly IEnumerator mRoutine;
        internal readonly Stack<IEnumerator> mStack = new Stack<IEnumerator>();
        internal bool mDone;
        internal Wait mWait;
        internal int mFrame;
        internal double mUntil;
        internal Coroutine mWaitFor;

        internal Coroutine(MonoBehaviour owner, IEnumerator routine)
        {
            mOwner = owner;
            mRoutine = routine;
            mStack.Push(routine);
        }
    }

    /// <summary>Waits the given seconds of scaled time.</summary>
    public sealed class WaitForSeconds : YieldInstruction
    {
        internal readonly float mSeconds;

        public WaitForSeconds(float seconds) => mSeconds = seconds;
    }

    public sealed class WaitForEndOfFrame : YieldInstruction
    {
    }

    /// <summary>Runs as a sub-coroutine that ends in the first frame the predicate is true.</summary>
    public sealed class WaitUntil : IEnumerator
    {
        private readonly Func<bool> mPredicate;

        public WaitUntil(Func<bool> predicate) => mPredicate = predicate;
        public object Current => null;
        public bool MoveNext() => !mPredicate();

        public void Reset()
        {
        }
    }
}
