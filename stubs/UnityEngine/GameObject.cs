// Stand-in for UnityEngine (Unity is the host and is not here): GameObject, Component, Behaviour and
// MonoBehaviour, with components, activation and coroutines.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    public sealed class GameObject : Object
    {
        internal readonly List<Component> mComponents = new List<Component>();
        private Transform mTransform;
        private bool mActiveSelf = true;
        private string mTag = "Untagged";
        internal bool mAsset;
        internal bool mDontDestroy;

        public GameObject(string name) : this(name, Type.EmptyTypes)
        {
        }

        /// <summary>A RectTransform among the components replaces the Transform.</summary>
        public GameObject(string name, params Type[] components) : this(name, Array.IndexOf(components, typeof(RectTransform)) >= 0)
        {
            Engine.AddRoot(this);
            foreach (Type type in components)
            {
                if (type != typeof(Transform) && type != typeof(RectTransform))
                {
                    AddComponent(type);
                }
            }
        }

        /// <summary>An object that is not yet registered anywhere (the copies made by Instantiate).</summary>
        internal GameObject(string name, bool rect)
        {
            this.name = name;
            mTransform = rect ? new RectTransform() : new Transform();
            mTransform.mGameObject = this;
            mComponents.Add(mTransform);
        }

        public Transform transform => mTransform;
        public GameObject gameObject => this;

        public string tag { get => mTag; set => mTag = value; }

        public bool activeSelf => mActiveSelf;
        public bool activeInHierarchy => mActiveSelf && (mTransform.mParent is null || mTransform.mParent.mGameObject.activeInHierarchy);
        internal bool InScene => !mAsset && !mDestroyed;

        public void SetActive(bool value)
        {
            if (mActiveSelf == value)
            {
                return;
            }
            mActiveSelf = value;
            Engine.Sync(this);
        }

        internal void SetActiveQuiet(bool value) => mActiveSelf = value;

        public T AddComponent<T>() where T : Component => (T)AddComponent(typeof(T));

        public Component AddComponent(Type type)
        {
            if (type == typeof(RectTransform))
            {
                if (!(mTransform is RectTransform))
                {
                    ReplaceTransform(new RectTransform());
                }
                return mTransform;
            }
            if (type == typeof(Transform) || type.IsAbstract || !typeof(Component).IsAssignableFrom(type))
            {
                Debug.LogError("AddComponent: cannot add a component of type " + type.Name + " to " + name);
                return null;
            }
            foreach (RequireComponent require in type.GetCustomAttributes(typeof(RequireComponent), true))
            {
                if (require.m_Type0 != null && GetComponent(require.m_Type0) is null)
                {
                    AddComponent(require.m_Type0);
                }
            }
            if (type.IsDefined(typeof(DisallowMultipleComponent), true) && !(GetComponent(type) is null))
            {
                Debug.LogError("Can't add component '" + type.Name + "' to " + name + " because such a component is already added to the game object!");
                return null;
            }
            Component component = (Component)Activator.CreateInstance(type, true);
            component.mGameObject = this;
            mComponents.Add(component);
            Engine.SyncComponent(component);
            return component;
        }

        private void ReplaceTransform(Transform fresh)
        {
            Transform old = mTransform;
            fresh.mGameObject = this;
            fresh.mLocalPosition = old.mLocalPosition;
            fresh.mLocalRotation = old.mLocalRotation;
            fresh.mLocalScale = old.mLocalScale;
            fresh.mParent = old.mParent;
            fresh.mChildren.AddRange(old.mChildren);
            foreach (Transform child in fresh.mChildren)
            {
                child.mParent = fresh;
            }
            List<Transform> siblings = old.mParent is null ? Engine.RootTransforms(old) : old.mParent.mChildren;
            int index = siblings.IndexOf(old);
            if (index >= 0)
            {
                siblings[index] = fresh;
            }
            mComponents[0] = fresh;
            mTransform = fresh;
            old.mDestroyed = true;
        }

        public T GetComponent<T>() => mComponents.OfType<T>().FirstOrDefault();
        public Component GetComponent(Type type) => mComponents.Find(type.IsInstanceOfType);
        public T[] GetComponents<T>() => mComponents.OfType<T>().ToArray();

        /// <summary>The first component of type T on this object or the nearest parent that has one.</summary>
        public T GetComponentInParent<T>() => mTransform.mParent is null || GetComponent<T>() != null ? GetComponent<T>() : mTransform.mParent.mGameObject.GetComponentInParent<T>();

        /// <summary>Depth first from this object; objects inactive in the hierarchy only when asked.</summary>
        public T GetComponentInChildren<T>(bool includeInactive = false) => Tree(includeInactive).SelectMany(go => go.mComponents.OfType<T>()).FirstOrDefault();
        public T[] GetComponentsInChildren<T>(bool includeInactive = false) => Tree(includeInactive).SelectMany(go => go.mComponents.OfType<T>()).ToArray();

        /// <summary>
        /// Without includeInactive, objects switched off themselves are left out with their
        /// children; the parents above the object asked are not looked at, so a panel that hid
        /// itself in Awake still finds its children.
        /// </summary>
        private IEnumerable<GameObject> Tree(bool includeInactive)
        {
            if (includeInactive || activeSelf)
            {
                yield return this;
                foreach (GameObject go in mTransform.mChildren.ToArray().SelectMany(child => child.mGameObject.Tree(includeInactive)))
                {
                    yield return go;
                }
            }
        }

        /// <summary>
        /// An active scene object by name, or by path "a/b/c" starting at any object named "a" (at a
        /// root only when the path starts with "/").
        /// </summary>
        public static GameObject Find(string name)
        {
            bool rootOnly = name.StartsWith("/");
            string path = name.Trim('/');
            int slash = path.IndexOf('/');
            string first = slash < 0 ? path : path.Substring(0, slash);
            foreach (GameObject go in Engine.SceneObjects(false))
            {
                if (go.name != first || (rootOnly && !(go.transform.mParent is null)))
                {
                    continue;
                }
                if (slash < 0)
                {
                    return go;
                }
                Transform found = go.transform.Find(path.Substring(slash + 1));
                if (!(found is null) && found.gameObject.activeInHierarchy)
                {
                    return found.gameObject;
                }
            }
            return null;
        }
    }

    public class Component : Object
    {
        internal GameObject mGameObject;
        internal bool mAwoken;
        internal bool mEnabledCalled;
        internal bool mStarted;

        public GameObject gameObject => mGameObject;
        public Transform transform => mGameObject?.transform;

        public string tag { get => mGameObject.tag; set => mGameObject.tag = value; }

        internal override string GetName() => mGameObject is null ? string.Empty : mGameObject.name;
        internal override void SetName(string value) => mGameObject.name = value;

        /// <summary>Whether the component takes OnEnable, Start, Update and the other frame messages.</summary>
        internal virtual bool MessagesEnabled => true;

        public T GetComponent<T>() => mGameObject.GetComponent<T>();

        public T GetComponentInChildren<T>(bool includeInactive = false)
        {
            return mGameObject.GetComponentInChildren<T>(includeInactive);
        }

        public T[] GetComponentsInChildren<T>(bool includeInactive = false)
        {
            return mGameObject.GetComponentsInChildren<T>(includeInactive);
        }
    }

    public class Behaviour : Component
    {
        [SerializeField] private bool mEnabled = true;

        /// <summary>A change on an active object sends OnEnable or OnDisable.</summary>
        public bool enabled
        {
            get => mEnabled;
            set
            {
                if (mEnabled != value)
                {
                    mEnabled = value;
                    Engine.SyncComponent(this);
                }
            }
        }

        public bool isActiveAndEnabled => mEnabled && mGameObject.activeInHierarchy;
        internal override bool MessagesEnabled => mEnabled;
    }

    public class MonoBehaviour : Behaviour
    {
        /// <summary>
        /// Runs the routine to its first yield at once; on an inactive object it logs an error and
        /// does nothing, as Unity does.
        /// </summary>
        public Coroutine StartCoroutine(IEnumerator routine) => Engine.StartCoroutine(this, routine);

        public void StopCoroutine(IEnumerator routine)
        {
            Engine.StopCoroutines(this, c => ReferenceEquals(c.mRoutine, routine));
        }
    }
}
