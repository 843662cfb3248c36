// Stand-in for UnityEngine.Events and UnityEngine.EventSystems (Unity is the host and is not here):
// UnityEvents with runtime and persistent (scene-wired) listeners, the EventSystem and the pointer
// event data and handler interfaces.
using System;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine.Events
{
    public delegate void UnityAction();

    public delegate void UnityAction<T0>(T0 arg0);

    public delegate void UnityAction<T0, T1>(T0 arg0, T1 arg1);

    /// <summary>A listener a scene file wires: a method of a target object, called by name.</summary>
    [Serializable]
    public class PersistentCall
    {
        [SerializeField] internal Object mTarget;
        [SerializeField] internal string mMethodName;
        [SerializeField] internal object mArgument;
    }

    [Serializable]
    public abstract class UnityEventBase
    {
        [SerializeField] private List<PersistentCall> mPersistentCalls = new List<PersistentCall>();

        /// <summary>
        /// At Invoke the named method of target runs: with the given argument, else with the event's
        /// own arguments when it takes them, else with none. Persistent listeners run first.
        /// </summary>
        public void AddPersistentListener(Object target, string methodName, object argument = null)
        {
            mPersistentCalls.Add(new PersistentCall { mTarget = target, mMethodName = methodName, mArgument = argument });
        }

        protected void InvokePersistent(params object[] args)
        {
            foreach (PersistentCall call in mPersistentCalls.ToArray())
            {
                if (!call.mTarget)
                {
                    continue;
                }
                object[] values = call.mArgument != null ? new[] { call.mArgument } : args;
                MethodInfo method = Find(call.mTarget.GetType(), call.mMethodName, values) ?? Find(call.mTarget.GetType(), call.mMethodName, values = new object[0]);
                if (method is null)
                {
                    Debug.LogError("Persistent listener: " + call.mTarget.GetType().Name + " has no method " + call.mMethodName + " for these arguments");
                    continue;
                }
                ParameterInfo[] parameters = method.GetParameters();
                for (int i = 0; i < values.Length; i++)
                {
                    if (values[i] is IConvertible && !parameters[i].ParameterType.IsInstanceOfType(values[i]))
                    {
                        values[i] = Convert.ChangeType(values[i], parameters[i].ParameterType);
                    }
                }
                method.Invoke(call.mTarget, BindingFlags.DoNotWrapExceptions, null, values, null);
            }
        }

        private static MethodInfo Find(Type type, string name, object[] values)
        {
            foreach (MethodInfo m in type.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic))
            {
                ParameterInfo[] p = m.GetParameters();
                if (m.Name != name || p.Length != values.Length)
                {
                    continue;
                }
                bool fits = true;
                for (int i = 0; i < p.Length; i++)
                {
                    Type t = p[i].ParameterType;
                    fits &= values[i] is null ? !t.IsValueType : t.IsInstanceOfType(values[i]) || (values[i] is IConvertible && typeof(IConvertible).IsAssignableFrom(t));
                }
                if (fits)
                {
                    return m;
                }
            }
            return null;
        }
    }

    [Serializable]
    public class UnityEvent : UnityEventBase
    {
        [NonSerialized]
        private List<UnityAction> mListeners = new List<UnityAction>();

        public void AddListener(UnityAction call) => mListeners.Add(call);

        /// <summary>Removes the listeners added from code only, as Unity does.</summary>
        public void RemoveAllListeners() => mListeners.Clear();

        public void Invoke()
        {
            InvokePersistent();
            foreach (UnityAction listener in mListeners.ToArray())
            {
                listener();
            }
        }
    }

    [Serializable]
    public class UnityEvent<T0> : UnityEventBase
    {
        [NonSerialized]
        private List<UnityAction<T0>> mListeners = new List<UnityAction<T0>>();

        public void Invoke(T0 arg0)
        {
            InvokePersistent(arg0);
            foreach (UnityAction<T0> listener in mListeners.ToArray())
            {
                listener(arg0);
            }
        }
    }

    [Serializable]
    public class UnityEvent<T0, T1> : UnityEventBase
    {
        [NonSerialized]
        private List<UnityAction<T0, T1>> mListeners = new List<UnityAction<T0, T1>>();

        public void Invoke(T0 arg0, T1 arg1)
        {
            InvokePersistent(arg0, arg1);
            foreach (UnityAction<T0, T1> listener in mListeners.ToArray())
            {
                listener(arg0, arg1);
            }
        }
    }
}

namespace UnityEngine.EventSystems
{
    public interface IEventSystemHandler
    {
    }

    public interface IPointerDownHandler : IEventSystemHandler
    {
        void OnPointerDown(PointerEventData eventData);
    }

    public interface IPointerUpHandler : IEventSystemHandler
    {
        void OnPointerUp(PointerEventData eventData);
    }

    public interface IPointerClickHandler : IEventSystemHandler
    {
        void OnPointerClick(PointerEventData eventData);
    }

    public interface IDragHandler : IEventSystemHandler
    {
        void OnDrag(PointerEventData eventData);
    }

    public struct RaycastResult
    {
        public GameObject gameObject { get; set; }
    }

    public class BaseEventData
    {
        /// <summary>
        /// The argument is dropped here, whereas Unity's BaseEventData keeps the event system it
        /// was made with.
        /// </summary>
        public BaseEventData(EventSystem eventSystem)
        {
        }
    }

    public class PointerEventData : BaseEventData
    {
        public PointerEventData(EventSystem eventSystem) : base(eventSystem)
        {
        }

        public Vector2 position { get; set; }
        public RaycastResult pointerCurrentRaycast { get; set; }
        public RaycastResult pointerPressRaycast { get; set; }
    }

    /// <summary>
    /// The last enabled EventSystem is current; its raycast gives the UI objects under the pointer,
    /// as the driver's click or drag set them, and the active full-screen images, which cover every point.
    /// </summary>
    public class EventSystem : MonoBehaviour
    {
        public static EventSystem current { get; set; }

        private GameObject mSelected;

        public GameObject currentSelectedGameObject => mSelected;
        /// <summary>
        /// Only stores the object; Unity's SetSelectedGameObject also sends deselect to the old
        /// selection and select to the new one through ExecuteEvents.
        /// </summary>
        public void SetSelectedGameObject(GameObject selected) => mSelected = selected;

        public void RaycastAll(PointerEventData eventData, List<RaycastResult> raycastResults)
        {
            raycastResults.Clear();
            foreach (GameObject go in Engine.sInput.UiHits)
            {
                if (go && go.activeInHierarchy)
                {
                    raycastResults.Add(new RaycastResult { gameObject = go });
                }
            }
            foreach (GameObject go in Engine.Screens())
            {
                if (!Engine.sInput.UiHits.Contains(go))
                {
                    raycastResults.Add(new RaycastResult { gameObject = go });
                }
            }
        }

        private void OnEnable() => current = this;

        private void OnDisable()
        {
            if (current == this)
            {
                current = null;
            }
        }
    }
}
