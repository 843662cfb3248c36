// Stand-in for UnityEngine.SceneManagement, UnityEngine.AI, UnityEngine.Analytics, UnityEngine.Social
// and UnityEngine.Purchasing (Unity and its services are not here): scene loading, a straight-line
// navigation agent, logged analytics events, a social platform that keeps what is reported, and a
// store that answers unpaid unless a test marks the product paid.
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine.Events;
using UnityEngine.SocialPlatforms;
using UnityEngine.UI;

namespace UnityEngine.SceneManagement
{
    public struct Scene
    {
        public string name { get; internal set; }
    }

    public static class SceneManager
    {
        /// <summary>
        /// Loads at the end of the frame: every root object not kept by DontDestroyOnLoad is
        /// destroyed, then the registered builder makes the scene.
        /// </summary>
        public static void LoadScene(string sceneName) => Engine.RequestScene(sceneName);
        public static Scene GetActiveScene() => new Scene { name = Engine.CurrentScene };
    }
}

namespace UnityEngine.AI
{
    /// <summary>
    /// While enabled, moves its transform each frame straight toward the destination (on the ground) at speed,
    /// stopping stoppingDistance short of it, and turns it toward the way it moves. A velocity set
    /// from outside moves the transform by that velocity for the next frame instead.
    /// </summary>
    public sealed class NavMeshAgent : Behaviour
    {
        [SerializeField] private float mSpeed = 3.5f;
        [SerializeField] private float mAngularSpeed = 120f;
        [SerializeField] private float mStoppingDistance;
        private Vector3 mDestination;
        private bool mHasPath;
        private Vector3 mVelocity;
        private Vector3? mPush;

        public float speed { get => mSpeed; set => mSpeed = value; }
        public float stoppingDistance { get => mStoppingDistance; set => mStoppingDistance = value; }
        public Vector3 velocity { get => mVelocity; set => mPush = value; }

        public bool SetDestination(Vector3 target)
        {
            if (!isActiveAndEnabled)
            {
                Debug.LogError("\"SetDestination\" can only be called on an active agent that has been placed on a NavMesh.");
                return false;
            }
            // The navigation mesh is the flat ground the agent stands on: a point above it (on a
            // collider's top) is taken at the agent's own height.
            mDestination = new Vector3(target.x, transform.position.y, target.z);
            mHasPath = true;
            return true;
        }

        public void ResetPath()
        {
            if (!isActiveAndEnabled)
            {
                Debug.LogError("\"ResetPath\" can only be called on an active agent that has been placed on a NavMesh.");
                return;
            }
            mHasPath = false;
        }

        private void Update()
        {
            float dt = Time.deltaTime;
            Vector3 move = Vector3.zero;
            if (mPush.HasValue)
            {
                move = mPush.Value * dt;
                mPush = null;
            }
            else if (mHasPath)
            {
                Vector3 way = mDestination - transform.position;
                float distance = way.magnitude;
                if (distance > mStoppingDistance)
                {
                    // A braking agent comes to rest a little inside its stopping distance.
                    move = way / distance * Math.Min(mSpeed * dt, distance - Math.Max(0f, mStoppingDistance - 0.05f));
                    Vector3 flat = new Vector3(move.x, 0f, move.z);
                    if (flat.sqrMagnitude > 1e-10f)
                    {
                        Quaternion to = Quaternion.LookRotation(flat);
                        float angle = Quaternion.Angle(transform.rotation, to);
                        float step = mAngularSpeed * dt;
                        transform.rotation = angle <= step ? to : Quaternion.Slerp(transform.rotation, to, step / angle);
                    }
                }
            }
            transform.position += move;
            mVelocity = dt > 0f ? move / dt : Vector3.zero;
        }

        private void OnDisable()
        {
            mHasPath = false;
            mVelocity = Vector3.zero;
            mPush = null;
        }
    }
}

namespace UnityEngine.Analytics
{
    public enum AnalyticsResult
    {
        Ok
    }

    /// <summary>Events are logged as "Analytics: name".</summary>
    public static class Analytics
    {
        public static AnalyticsResult CustomEvent(string customEventName) => CustomEvent(customEventName, null);

        public static AnalyticsResult CustomEvent(string customEventName, IDictionary<string, object> eventData)
        {
            string data = eventData is null || eventData.Count == 0 ? string.Empty : " (" + string.Join(", ", eventData.Select(p => p.Key + "=" + p.Value)) + ")";
            Debug.Log("Analytics: " + customEventName + data);
            return AnalyticsResult.Ok;
        }
    }

    public static class AnalyticsEvent
    {
        public static AnalyticsResult Custom(string eventName, IDictionary<string, object> eventData = null) => Analytics.CustomEvent(eventName, eventData);
    }
}

namespace UnityEngine.SocialPlatforms
{
    public interface ILocalUser
    {
        bool authenticated { get; }
        void Authenticate(Action<bool> callback);
    }
}

namespace UnityEngine
{
    /// <summary>
    /// The social platform: signing in succeeds; reports need a signed-in user and are kept (the
    /// best progress per achievement, the best score per board) and shown as text.
    /// </summary>
    public static class Social
    {
        private sealed class LocalUser : ILocalUser
        {
            public bool authenticated { get; private set; }

            public void Authenticate(Action<bool> callback)
            {
                authenticated = true;
                Debug.Log("Social: signed in");
                callback?.Invoke(true);
            }
        }

        private static LocalUser sUser = new LocalUser();

        public static readonly Dictionary<string, double> Achievements = new Dictionary<string, double>();
        public static readonly Dictionary<string, long> Scores = new Dictionary<string, long>();

        public static ILocalUser localUser => sUser;

        public static void ReportProgress(string achievementID, double progress, Action<bool> callback)
        {
            if (Report("achievement " + achievementID + " " + progress + "%", callback))
            {
                Achievements[achievementID] = Achievements.TryGetValue(achievementID, out double old) ? Math.Max(old, progress) : progress;
                callback?.Invoke(true);
            }
        }

        public static void ReportScore(long score, string board, Action<bool> callback)
        {
            if (Report("score " + score + " on " + board, callback))
            {
                Scores[board] = Scores.TryGetValue(board, out long old) ? Math.Max(old, score) : score;
                callback?.Invoke(true);
            }
        }

        private static bool Report(string what, Action<bool> callback)
        {
            if (!sUser.authenticated)
            {
                Debug.LogWarning("Social: not signed in, " + what + " not reported");
                callback?.Invoke(false);
                return false;
            }
            Debug.Log("Social: " + what);
            return true;
        }

        public static void ShowAchievementsUI() => Debug.Log("Achievements: " + List(Achievements.Select(p => p.Key + " " + p.Value + "%")));
        public static void ShowLeaderboardUI() => Debug.Log("Leaderboards: " + List(Scores.Select(p => p.Key + " " + p.Value)));
        private static string List(IEnumerable<string> lines) => lines.Any() ? string.Join(", ", lines) : "none";

        internal static void ClearState()
        {
            sUser = new LocalUser();
            Achievements.Clear();
            Scores.Clear();
        }
    }
}

namespace UnityEngine.Purchasing
{
    public class ProductDefinition
    {
        internal ProductDefinition(string id) => this.id = id;

        public string id { get; }
    }

    public class Product
    {
        internal Product(string id) => definition = new ProductDefinition(id);

        public ProductDefinition definition { get; }
    }

    public enum PurchaseFailureReason
    {
        PaymentDeclined
    }

    /// <summary>On Start it makes its object's Button ask the store for productId.</summary>
    public class IAPButton : MonoBehaviour
    {
        [Serializable]
        public class OnPurchaseCompletedEvent : UnityEvent<Product>
        {
        }

        [Serializable]
        public class OnPurchaseFailedEvent : UnityEvent<Product, PurchaseFailureReason>
        {
        }

        public string productId;
        public OnPurchaseCompletedEvent onPurchaseComplete = new OnPurchaseCompletedEvent();
        public OnPurchaseFailedEvent onPurchaseFailed = new OnPurchaseFailedEvent();

        private void Start()
        {
            Button button = GetComponent<Button>();
            if (button)
            {
                button.onClick.AddListener(() => StandInStore.Purchase(this));
            }
        }
    }

    /// <summary>
    /// The billing service: nobody pays here, so a purchase fails unless MarkPaid (a test's own
    /// call) marked that product; each mark pays for one purchase.
    /// </summary>
    public static class StandInStore
    {
        private static readonly List<string> sPaid = new List<string>();

        public static void MarkPaid(string productId) => sPaid.Add(productId);

        internal static void Purchase(IAPButton button)
        {
            Product product = new Product(button.productId);
            if (sPaid.Remove(button.productId))
            {
                Debug.Log("Purchase complete: " + button.productId);
                button.onPurchaseComplete.Invoke(product);
            }
            else
            {
                Debug.Log("Purchase failed: " + button.productId + " (unpaid)");
                button.onPurchaseFailed.Invoke(product, PurchaseFailureReason.PaymentDeclined);
            }
        }

        internal static void ClearState() => sPaid.Clear();
    }
}
