// Stand-in for UnityEngine (Unity is the host and is not here): the player loop, scenes and prefabs,
// and the driver through which the example program and the tests play the game (start a scene, run
// frames, click, drag, press keys and GUI buttons). Lifecycle.cs holds the messages and coroutines.
using System;
using System.Collections.Generic;
using UnityEngine.EventSystems;
using UnityEngine.UI;

namespace UnityEngine
{
    public static partial class Engine
    {
        /// <summary>Everything Debug wrote since the last Reset, as printed.</summary>
        public static readonly List<string> Log = new List<string>();

        internal const float FrameTime = 1f / 60f;

        /// <summary>The player's input for the current frame, as the driver sets it.</summary>
        internal sealed class InputState
        {
            public Vector3 Position;
            public Vector3 Previous;
            public bool Down;
            public bool Held;
            public bool Up;
            public string Gui;
            public readonly HashSet<KeyCode> Keys = new HashSet<KeyCode>();
            public readonly List<GameObject> UiHits = new List<GameObject>();
        }

        private static readonly Dictionary<string, Action> sScenes = new Dictionary<string, Action>();
        private static readonly Dictionary<string, Func<GameObject>> sPrefabBuilders = new Dictionary<string, Func<GameObject>>();
        private static readonly Dictionary<string, GameObject> sPrefabs = new Dictionary<string, GameObject>();
        private static readonly List<Transform> sRoots = new List<Transform>();
        private static readonly List<Object> sPendingDestroy = new List<Object>();
        private static readonly List<Action> sNextFrame = new List<Action>();
        private static string sPendingScene;
        private static string sScene = string.Empty;
        private static int sPrefabDepth;
        private static Action sInputAction;
        private static bool sQuiet;

        internal static InputState sInput = new InputState();
        internal static int sFrame;
        internal static double sTime;
        internal static float sDeltaTime = FrameTime;
        internal static bool sInGui;

        /// <summary>The name of the scene loaded last.</summary>
        public static string CurrentScene => sScene;

        /// <summary>The builder creates the scene's root objects; messages wait until it has finished.</summary>
        public static void RegisterScene(string name, Action build) => sScenes[name] = build;

        /// <summary>A prefab for Resources.Load at that path, built as an asset once, when first loaded.</summary>
        public static void RegisterPrefab(string path, Func<GameObject> build) => sPrefabBuilders[Resources.Normalize(path)] = build;

        /// <summary>Loads the scene now (builder, then Awake and OnEnable) without running a frame.</summary>
        public static void Start(string sceneName) => LoadSceneNow(sceneName);

        /// <summary>Runs ceil(seconds x 60) frames, whatever Time.timeScale is.</summary>
        public static void Run(float seconds)
        {
            int frames = (int)Math.Ceiling(Math.Round(seconds * 60.0, 4));
            for (int i = 0; i < frames; i++)
            {
                Step();
            }
        }

        /// <summary>
        /// One frame: input events, Start, Update, tweens, coroutines, LateUpdate, end-of-frame
        /// coroutines, OnGUI, then pending Destroys and the pending scene load.
        /// </summary>
        public static void Step()
        {
            sFrame++;
            sDeltaTime = FrameTime * Time.timeScale;
            sTime += sDeltaTime;

            sPhase = Phase.Input;
            Action[] queued = sNextFrame.ToArray();
            sNextFrame.Clear();
            Array.ForEach(queued, Safe);
            Action input = sInputAction;
            sInputAction = null;
            if (input != null)
            {
                Safe(input);
            }

            sPhase = Phase.Update;
            List<Component> scripts = new List<Component>();
            foreach (GameObject go in SceneObjects(false))
            {
                scripts.AddRange(go.mComponents);
            }
            foreach (Component c in scripts)
            {
                if (!c.mStarted && Runs(c))
                {
                    c.mStarted = true;
                    Send(c, "Start");
                }
            }
            SendAll(scripts, "Update");
            DG.Tweening.DOTween.Update(sDeltaTime);
            sPhase = Phase.Coroutines;
            ResumeCoroutines(false);
            sPhase = Phase.LateUpdate;
            SendAll(scripts, "LateUpdate");
            sPhase = Phase.EndOfFrame;
            ResumeCoroutines(true);
            sPhase = Phase.Gui;
            sInGui = true;
            SendAll(scripts, "OnGUI");
            sInGui = false;

            sPhase = Phase.Cleanup;
            while (sPendingDestroy.Count > 0)
            {
                Object[] batch = sPendingDestroy.ToArray();
                sPendingDestroy.Clear();
                Array.ForEach(batch, DestroyNow);
            }
            if (sPendingScene != null)
            {
                string scene = sPendingScene;
                sPendingScene = null;
                LoadSceneNow(scene);
            }
            sCoroutines.RemoveAll(co => co.mDone);
            sInput.Previous = sInput.Position;
            sInput.Down = sInput.Up = false;
            sInput.Keys.Clear();
            sInput.Gui = null;
            sPhase = Phase.Idle;
        }

        /// <summary>
        /// Clicks a UI object (one with a RectTransform) or a world object, over two frames: press,
        /// then release.
        /// </summary>
        public static void Click(GameObject go)
        {
            if (!go || !go.activeInHierarchy)
            {
                Debug.LogWarning("Click: " + (go ? go.name : "null") + " is not an active object");
            }
            else if (go.transform is RectTransform)
            {
                ClickUI(go);
            }
            else
            {
                ClickWorld(go);
            }
        }

        /// <summary>
        /// UI: press on from (or the full-screen image over it), three frames of OnDrag toward to,
        /// release over to. World: the mouse held
        /// and moved from one object's screen point to the other's.
        /// </summary>
        public static void Drag(GameObject from, GameObject to)
        {
            if (!from || !to)
            {
                Debug.LogWarning("Drag: an object is missing");
            }
            else if (from.transform is RectTransform)
            {
                DragUI(from, to);
            }
            else
            {
                DragWorld(from, to);
            }
        }

        /// <summary>Input.GetKeyDown(key) is true during the next frame, which runs now.</summary>
        public static void Key(KeyCode key)
        {
            sInput.Keys.Add(key);
            Step();
        }

        /// <summary>GUILayout.Button(label) is true in the next frame's OnGUI, which runs now.</summary>
        public static void Gui(string label)
        {
            sInput.Gui = label;
            Step();
        }

        /// <summary>
        /// Destroys every object (with OnDisable and OnDestroy, unprinted) and forgets the state of
        /// the player loop and of the services; registered scenes and prefab builders stay.
        /// </summary>
        public static void Reset()
        {
            sQuiet = true;
            foreach (Transform root in sRoots.ToArray())
            {
                DestroyNow(root.mGameObject);
            }
            foreach (GameObject prefab in sPrefabs.Values)
            {
                DestroyNow(prefab);
            }
            sQuiet = false;
            sPrefabs.Clear();
            sRoots.Clear();
            sPendingDestroy.Clear();
            sCoroutines.Clear();
            sNextFrame.Clear();
            sPendingScene = null;
            sInputAction = null;
            sScene = string.Empty;
            sDefer = sPrefabDepth = sFrame = 0;
            sPhase = Phase.Idle;
            sTime = 0;
            sDeltaTime = FrameTime;
            sInput = new InputState();
            Time.timeScale = 1f;
            DG.Tweening.DOTween.Clear();
            Resources.ClearCache();
            PlayerPrefs.ClearCache();
            Camera.sCameras.Clear();
            EventSystem.current = null;
            Social.ClearState();
            Purchasing.StandInStore.ClearState();
            GoogleMobileAds.Api.RewardBasedVideoAd.ClearState();
            Log.Clear();
        }

        internal static void Write(string line)
        {
            if (!sQuiet)
            {
                Console.WriteLine(line);
                Log.Add(line);
            }
        }

        internal static void NextFrame(Action action) => sNextFrame.Add(action);
        internal static void RequestScene(string name) => sPendingScene = name;

        private static void LoadSceneNow(string name)
        {
            if (!sScenes.TryGetValue(name, out Action build))
            {
                Debug.LogError("Scene '" + name + "' couldn't be loaded because it has not been registered");
                return;
            }
            foreach (Transform root in sRoots.ToArray())
            {
                if (!root.mGameObject.mDontDestroy)
                {
                    DestroyNow(root.mGameObject);
                }
            }
            sScene = name;
            sDefer++;
            try
            {
                build();
            }
            catch (Exception e)
            {
                Debug.LogException(e);
            }
            finally
            {
                sDefer--;
            }
            foreach (Transform root in sRoots.ToArray())
            {
                Sync(root.mGameObject);
            }
        }

        internal static GameObject Prefab(string path)
        {
            if (sPrefabs.TryGetValue(path, out GameObject prefab) || !sPrefabBuilders.TryGetValue(path, out Func<GameObject> build))
            {
                return prefab;
            }
            sPrefabDepth++;
            try
            {
                prefab = build();
            }
            catch (Exception e)
            {
                Debug.LogException(e);
            }
            finally
            {
                sPrefabDepth--;
            }
            if (!(prefab is null))
            {
                sRoots.Remove(prefab.transform);
                MarkAsset(prefab.transform);
                prefab.name = path.Substring(path.LastIndexOf('/') + 1);
                prefab.mResourcePath = path;
                sPrefabs[path] = prefab;
            }
            return prefab;
        }

        internal static IEnumerable<string> PrefabPaths => sPrefabBuilders.Keys;
        internal static bool BuildingPrefab => sPrefabDepth > 0;

        private static void MarkAsset(Transform t)
        {
            t.mGameObject.mAsset = true;
            t.mChildren.ForEach(MarkAsset);
        }

        /// <summary>A new root: in the scene, or an asset while a prefab is being built.</summary>
        internal static void AddRoot(GameObject go)
        {
            if (sPrefabDepth > 0)
            {
                go.mAsset = true;
            }
            else
            {
                sRoots.Add(go.transform);
            }
        }

        internal static List<Transform> RootTransforms(Transform t) => t.mGameObject.InScene ? sRoots : new List<Transform>();

        /// <summary>The scene's objects depth first, parents before children; inactive ones only when asked.</summary>
        internal static List<GameObject> SceneObjects(bool includeInactive)
        {
            List<GameObject> list = new List<GameObject>();
            foreach (Transform root in sRoots.ToArray())
            {
                Walk(root, includeInactive, list);
            }
            return list;
        }

        private static void Walk(Transform t, bool includeInactive, List<GameObject> list)
        {
            if (!t.mGameObject.mDestroyed && (includeInactive || t.mGameObject.activeSelf))
            {
                list.Add(t.mGameObject);
                foreach (Transform child in t.mChildren)
                {
                    Walk(child, includeInactive, list);
                }
            }
        }

        // ---- Input driving ----

        private static void Safe(Action action)
        {
            try
            {
                action();
            }
            catch (Exception e)
            {
                Debug.LogException(e);
            }
        }

        private static void SetMouse(Vector3 point, bool held, GameObject over)
        {
            sInput.Down = held && !sInput.Held;
            sInput.Up = !held && sInput.Held;
            sInput.Held = held;
            if (sInput.Down)
            {
                // The pointer came to the press point before the press: no movement in that frame.
                sInput.Previous = point;
            }
            sInput.Position = point;
            sInput.UiHits.Clear();
            if (!(over is null))
            {
                sInput.UiHits.Add(over);
            }
        }

        /// <summary>The outermost canvas above go, or null.</summary>
        private static Transform RootCanvas(GameObject go)
        {
            Transform canvas = null;
            for (Transform t = go.transform; !(t is null); t = t.mParent)
            {
                canvas = t.mGameObject.GetComponent<Canvas>() is null ? canvas : t;
            }
            return canvas;
        }

        /// <summary>
        /// The active full-screen images (stretched over their canvas, raycast targets) in drawing
        /// order: each takes the taps on what its screen-space canvas draws before it, on the
        /// world-space canvases (those under a 3D object) and on the 3D world.
        /// </summary>
        internal static List<GameObject> Screens()
        {
            return SceneObjects(false).FindAll(go => go.transform is RectTransform r && r.anchorMin.Equals(Vector2.zero) && r.anchorMax.Equals(new Vector2(1f, 1f))
                && go.GetComponent<Graphic>() is Graphic g && g.isActiveAndEnabled && g.raycastTarget);
        }

        /// <summary>The topmost full-screen image over a UI object, named in a warning, or null.</summary>
        private static GameObject Cover(GameObject go, string action)
        {
            List<GameObject> drawn = SceneObjects(false);
            Transform canvas = RootCanvas(go);
            bool world = canvas is null || !(canvas.mParent is null);
            GameObject cover = Screens().FindLast(s => world || drawn.IndexOf(s) > drawn.IndexOf(go));
            if (!(cover is null))
            {
                Debug.LogWarning(action + ": " + go.name + " is covered by " + cover.name);
            }
            return cover;
        }

        /// <summary>The screen point of a UI object: the screen centre plus its offset from its root canvas.</summary>
        private static Vector3 UiPoint(GameObject go)
        {
            Transform canvas = RootCanvas(go);
            Vector3 offset = go.transform.position - (canvas is null ? Vector3.zero : canvas.position);
            return new Vector3(Screen.width / 2f + offset.x, Screen.height / 2f + offset.y, 0f);
        }

        /// <summary>The first active and enabled component matching, from go upward.</summary>
        private static Component FirstMatch(GameObject go, Predicate<Component> match)
        {
            for (Transform t = go.transform; !(t is null); t = t.mParent)
            {
                Component found = t.mGameObject.mComponents.Find(c => match(c) && (!(c is Behaviour b) || b.isActiveAndEnabled));
                if (!(found is null))
                {
                    return found;
                }
            }
            return null;
        }

        private static T Handler<T>(GameObject go) where T : class => FirstMatch(go, c => c is T) as T;

        private static PointerEventData Pointer(Vector3 point, GameObject over, GameObject pressed)
        {
            return new PointerEventData(EventSystem.current)
            {
                position = point,
                pointerCurrentRaycast = new RaycastResult { gameObject = over },
                pointerPressRaycast = new RaycastResult { gameObject = pressed }
            };
        }

        private static void PointerDown(Vector3 point, GameObject go)
        {
            IPointerDownHandler down = Handler<IPointerDownHandler>(go);
            if (down != null)
            {
                Safe(() => down.OnPointerDown(Pointer(point, go, go)));
            }
            EventSystem.current?.SetSelectedGameObject(Handler<Selectable>(go)?.gameObject);
        }

        /// <summary>
        /// Frame 1: press (pointer down, selection); frame 2: release (pointer up, then the click:
        /// Button.onClick, a Toggle flip, IPointerClickHandler). A full-screen image over go takes it.
        /// </summary>
        private static void ClickUI(GameObject go)
        {
            go = Cover(go, "Click") ?? go;
            Vector3 point = UiPoint(go);
            IPointerUpHandler up = Handler<IPointerUpHandler>(go);
            SetMouse(point, true, go);
            sInputAction = () => PointerDown(point, go);
            Step();
            SetMouse(point, false, go);
            sInputAction = () =>
            {
                if (up != null)
                {
                    Safe(() => up.OnPointerUp(Pointer(point, go, go)));
                }
                GameObject clicked = FirstMatch(go, c => c is Button || c is Toggle || c is IPointerClickHandler)?.gameObject;
                if (clicked is null)
                {
                    return;
                }
                Button button = clicked.GetComponent<Button>();
                if (!(button is null) && button.isActiveAndEnabled && button.IsInteractable())
                {
                    Safe(button.onClick.Invoke);
                }
                Toggle toggle = clicked.GetComponent<Toggle>();
                if (!(toggle is null) && toggle.isActiveAndEnabled && toggle.IsInteractable())
                {
                    Safe(() => toggle.isOn = !toggle.isOn);
                }
                foreach (IPointerClickHandler handler in clicked.GetComponents<IPointerClickHandler>())
                {
                    if (!(handler is Behaviour b) || b.isActiveAndEnabled)
                    {
                        Safe(() => handler.OnPointerClick(Pointer(point, go, go)));
                    }
                }
            };
            Step();
            sInput.UiHits.Clear();
        }

        private static void DragUI(GameObject from, GameObject to)
        {
            from = Cover(from, "Drag") ?? from;
            Vector3 a = UiPoint(from);
            Vector3 b = UiPoint(to);
            IPointerUpHandler up = Handler<IPointerUpHandler>(from);
            IDragHandler drag = Handler<IDragHandler>(from);
            SetMouse(a, true, from);
            sInputAction = () => PointerDown(a, from);
            Step();
            for (int i = 1; i <= 3; i++)
            {
                Vector3 point = Vector3.Lerp(a, b, i / 3f);
                GameObject over = i == 1 ? from : to;
                SetMouse(point, true, over);
                sInputAction = () => Safe(() => drag?.OnDrag(Pointer(point, over, from)));
                Step();
            }
            SetMouse(b, false, to);
            sInputAction = () => Safe(() => up?.OnPointerUp(Pointer(b, to, from)));
            Step();
            sInput.UiHits.Clear();
        }

        /// <summary>
        /// The mouse at the object's screen point: OnMouseDown on the scripts of the collider the
        /// ray hits, then OnMouseUpAsButton if the release is still over that collider.
        /// </summary>
        private static void ClickWorld(GameObject go)
        {
            Camera camera = Camera.main;
            if (camera is null)
            {
                Debug.LogWarning("Click: no main camera sees " + go.name);
                return;
            }
            Vector3 point = camera.WorldToScreenPoint(go.transform.position);
            Collider pressed = null;
            SetMouse(point, true, null);
            sInputAction = () =>
            {
                pressed = HitAt(point);
                SendToScripts(pressed, "OnMouseDown");
            };
            Step();
            SetMouse(point, false, null);
            sInputAction = () =>
            {
                if (pressed && HitAt(point) == pressed)
                {
                    SendToScripts(pressed, "OnMouseUpAsButton");
                }
            };
            Step();
        }

        private static Collider HitAt(Vector3 point)
        {
            Camera camera = Camera.main;
            return !(camera is null) && Physics.Raycast(camera.ScreenPointToRay(point), out RaycastHit hit) ? hit.collider : null;
        }

        private static void SendToScripts(Collider collider, string message)
        {
            foreach (Component c in collider ? collider.gameObject.mComponents.ToArray() : new Component[0])
            {
                if (Runs(c))
                {
                    Send(c, message);
                }
            }
        }

        private static void DragWorld(GameObject from, GameObject to)
        {
            Camera camera = Camera.main;
            if (camera is null)
            {
                Debug.LogWarning("Drag: no main camera");
                return;
            }
            Vector3 a = camera.WorldToScreenPoint(from.transform.position);
            Vector3 b = camera.WorldToScreenPoint(to.transform.position);
            const int moves = 8;
            for (int i = 0; i <= moves + 1; i++)
            {
                SetMouse(Vector3.Lerp(a, b, (float)i / moves), i <= moves, null);
                Step();
            }
        }
    }
}
