// Stand-in for UnityEngine (Unity is the host and is not here): cameras (looking straight down),
// colliders and raycasts, canvases, renderers, animators, audio, and the art assets, which are blank
// placeholders since the art is not here (textures encode to real blank PNG files).
using System;
using System.Collections.Generic;
using System.IO;
using System.IO.Compression;
using System.Buffers.Binary;
using System.Text;

namespace UnityEngine
{
    /// <summary>
    /// Looks straight down: screen x follows world x, screen y follows world z, centred on the
    /// camera, orthographicSize world units over half the screen height.
    /// </summary>
    public sealed class Camera : Behaviour
    {
        internal static readonly List<Camera> sCameras = new List<Camera>();

        [SerializeField] private float mOrthographicSize = 10f;

        public float orthographicSize { get => mOrthographicSize; set => mOrthographicSize = value; }

        /// <summary>The first enabled camera on an active object tagged "MainCamera" or named "Main Camera".</summary>
        public static Camera main
        {
            get
            {
                foreach (Camera c in sCameras)
                {
                    if (c.isActiveAndEnabled && (c.tag == "MainCamera" || c.name == "Main Camera"))
                    {
                        return c;
                    }
                }
                return null;
            }
        }

        private void OnEnable() => sCameras.Add(this);
        private void OnDisable() => sCameras.Remove(this);

        private float Scale => Screen.height / 2f / mOrthographicSize;

        public Vector3 WorldToScreenPoint(Vector3 p)
        {
            Vector3 c = transform.position;
            return new Vector3(Screen.width / 2f + (p.x - c.x) * Scale, Screen.height / 2f + (p.z - c.z) * Scale, c.y - p.y);
        }

        public Vector3 ScreenToWorldPoint(Vector3 p)
        {
            Vector3 c = transform.position;
            return new Vector3(c.x + (p.x - Screen.width / 2f) / Scale, c.y - p.z, c.z + (p.y - Screen.height / 2f) / Scale);
        }

        public Vector3 WorldToViewportPoint(Vector3 p) => ScreenToViewportPoint(WorldToScreenPoint(p));
        public Vector3 ScreenToViewportPoint(Vector3 p) => new Vector3(p.x / Screen.width, p.y / Screen.height, p.z);
        public Ray ScreenPointToRay(Vector3 p) => new Ray(ScreenToWorldPoint(new Vector3(p.x, p.y, 0f)), -Vector3.up);
    }

    public struct Ray
    {
        public Ray(Vector3 origin, Vector3 direction)
        {
            this.origin = origin;
            this.direction = direction.normalized;
        }

        public Vector3 origin { get; set; }
        public Vector3 direction { get; set; }
    }

    public struct RaycastHit
    {
        public Collider collider { get; internal set; }
        public Vector3 point { get; internal set; }
        public float distance { get; internal set; }
    }

    public class Collider : Component
    {
        [SerializeField] private bool mEnabled = true;

        public bool enabled { get => mEnabled; set => mEnabled = value; }

        /// <summary>The world box: a unit box scaled by the object's scale, unless the collider says more.</summary>
        internal virtual void Box(out Vector3 center, out Vector3 half)
        {
            center = transform.position;
            Vector3 s = transform.lossyScale;
            half = new Vector3(Math.Abs(s.x), Math.Abs(s.y), Math.Abs(s.z)) * 0.5f;
        }
    }

    public sealed class BoxCollider : Collider
    {
        [SerializeField] private Vector3 mCenter = Vector3.zero;
        [SerializeField] private Vector3 mSize = Vector3.one;

        public Vector3 center { get => mCenter; set => mCenter = value; }
        public Vector3 size { get => mSize; set => mSize = value; }

        internal override void Box(out Vector3 c, out Vector3 half)
        {
            Vector3 s = transform.lossyScale;
            c = transform.position + Vector3.Scale(mCenter, s);
            half = new Vector3(Math.Abs(mSize.x * s.x), Math.Abs(mSize.y * s.y), Math.Abs(mSize.z * s.z)) * 0.5f;
        }
    }

    public static class Physics
    {
        /// <summary>
        /// The enabled collider of an active object whose box footprint (x, z) holds the ray's
        /// point; of several, the one with the highest top. The hit point is on that top.
        /// </summary>
        public static bool Raycast(Ray ray, out RaycastHit hitInfo)
        {
            hitInfo = default(RaycastHit);
            float best = float.NegativeInfinity;
            foreach (GameObject go in Engine.SceneObjects(false))
            {
                foreach (Collider c in go.GetComponents<Collider>())
                {
                    if (!c.enabled)
                    {
                        continue;
                    }
                    c.Box(out Vector3 center, out Vector3 half);
                    float top = center.y + half.y;
                    if (Math.Abs(ray.origin.x - center.x) <= half.x && Math.Abs(ray.origin.z - center.z) <= half.z && top > best)
                    {
                        best = top;
                        hitInfo = new RaycastHit { collider = c, point = new Vector3(ray.origin.x, top, ray.origin.z), distance = ray.origin.y - top };
                    }
                }
            }
            return !(hitInfo.collider is null);
        }
    }

    [RequireComponent(typeof(RectTransform))]
    public sealed class Canvas : Behaviour
    {
        /// <summary>Layout is not computed here, so there is nothing to bring up to date.</summary>
        public static void ForceUpdateCanvases()
        {
        }
    }

    public sealed class CanvasGroup : Behaviour
    {
        [SerializeField] private float mAlpha = 1f;
        [SerializeField] private bool mInteractable = true;

        public float alpha { get => mAlpha; set => mAlpha = Mathf.Clamp01(value); }
        public bool interactable { get => mInteractable; set => mInteractable = value; }
    }

    public class Renderer : Component
    {
    }

    public class Sprite : Object
    {
    }

    public class Texture : Object
    {
    }

    public enum TextureFormat
    {
        ARGB32 = 5
    }

    /// <summary>Pixels kept as RGBA bytes; nothing is drawn, so the screen reads as opaque black.</summary>
    public sealed class Texture2D : Texture
    {
        private readonly byte[] mPixels;

        public Texture2D(int width, int height, TextureFormat textureFormat, bool mipChain)
        {
            this.width = width;
            this.height = height;
            mPixels = new byte[width * height * 4];
        }

        public int width { get; }
        public int height { get; }

        public void ReadPixels(Rect source, int destX, int destY)
        {
            for (int y = 0; y < (int)source.height; y++)
            {
                for (int x = 0; x < (int)source.width; x++)
                {
                    int px = destX + x;
                    int py = destY + y;
                    if (px >= 0 && py >= 0 && px < width && py < height)
                    {
                        mPixels[(py * width + px) * 4 + 3] = 255;
                    }
                }
            }
        }

        public void Apply()
        {
        }

        public byte[] EncodeToPNG() => Png.Encode(width, height, mPixels);
    }

    public static class ScreenCapture
    {
        /// <summary>Writes the (blank) screen as a 1280x720 PNG; a missing folder is an error, as in Unity.</summary>
        public static void CaptureScreenshot(string filename)
        {
            string dir = Path.GetDirectoryName(Path.GetFullPath(filename));
            if (!Directory.Exists(dir))
            {
                Debug.LogError("Failed to store screenshot at " + filename + ": the folder does not exist");
                return;
            }
            Texture2D screen = new Texture2D(Screen.width, Screen.height, TextureFormat.ARGB32, false);
            screen.ReadPixels(new Rect(0, 0, Screen.width, Screen.height), 0, 0);
            File.WriteAllBytes(filename, screen.EncodeToPNG());
        }
    }

    /// <summary>A PNG file (8-bit RGBA, rows top first) of pixels kept bottom row first.</summary>
    internal static class Png
    {
        private static uint[] sTable;

        internal static byte[] Encode(int width, int height, byte[] rgba)
        {
            using MemoryStream png = new MemoryStream();
            png.Write(new byte[] { 137, 80, 78, 71, 13, 10, 26, 10 });
            byte[] header = new byte[13];
            BinaryPrimitives.WriteInt32BigEndian(header, width);
            BinaryPrimitives.WriteInt32BigEndian(header.AsSpan(4), height);
            header[8] = 8;
            header[9] = 6;
            Chunk(png, "IHDR", header);
            using MemoryStream data = new MemoryStream();
            using (ZLibStream z = new ZLibStream(data, CompressionLevel.Optimal, true))
            {
                for (int y = height - 1; y >= 0; y--)
                {
                    z.WriteByte(0);
                    z.Write(rgba, y * width * 4, width * 4);
                }
            }
            Chunk(png, "IDAT", data.ToArray());
            Chunk(png, "IEND", new byte[0]);
            return png.ToArray();
        }

        private static void Chunk(Stream png, string type, byte[] data)
        {
            byte[] bytes = new byte[data.Length + 12];
            BinaryPrimitives.WriteInt32BigEndian(bytes, data.Length);
            Encoding.ASCII.GetBytes(type, 0, 4, bytes, 4);
            data.CopyTo(bytes, 8);
            BinaryPrimitives.WriteUInt32BigEndian(bytes.AsSpan(data.Length + 8), Crc(bytes.AsSpan(4, data.Length + 4)));
            png.Write(bytes);
        }

        private static uint Crc(ReadOnlySpan<byte> bytes)
        {
            if (sTable is null)
            {
                sTable = new uint[256];
                for (uint n = 0; n < 256; n++)
                {
                    uint c = n;
                    for (int k = 0; k < 8; k++)
                    {
                        c = (c & 1) != 0 ? 0xEDB88320u ^ (c >> 1) : c >> 1;
                    }
                    sTable[n] = c;
                }
            }
            uint crc = 0xFFFFFFFFu;
            foreach (byte b in bytes)
            {
                crc = sTable[(crc ^ b) & 0xFF] ^ (crc >> 8);
            }
            return crc ^ 0xFFFFFFFFu;
        }
    }

    public class Material : Object
    {
    }

    public class TextAsset : Object
    {
        private readonly string mText;

        internal TextAsset(string text) => mText = text;
        public string text => mText;
    }

    public class AudioClip : Object
    {
    }

    /// <summary>A device: nothing is heard, every clip played is recorded by name in Played.</summary>
    public sealed class AudioSource : Behaviour
    {
        [SerializeField] private AudioClip mClip;
        [SerializeField] private bool mMute;
        [SerializeField] private bool mLoop;

        public readonly List<string> Played = new List<string>();

        public AudioClip clip { get => mClip; set => mClip = value; }
        public bool mute { get => mMute; set => mMute = value; }
        public bool loop { get => mLoop; set => mLoop = value; }

        public void Play()
        {
            if (mClip)
            {
                Played.Add(mClip.name);
            }
        }

        public void Stop()
        {
        }

        public void PlayOneShot(AudioClip clip)
        {
            if (clip)
            {
                Played.Add(clip.name);
            }
        }
    }

    public struct AnimatorStateInfo
    {
        internal string mName;

        public float normalizedTime { get; internal set; }
        public bool IsName(string name) => mName == name;
    }

    /// <summary>
    /// Keeps the state last played or triggered and its normalized time, which grows by 1 per
    /// second of scaled time while the animator is enabled (every state lasts one second).
    /// </summary>
    public sealed class Animator : Behaviour
    {
        private string mState = string.Empty;
        private float mTime;

        private void Update() => mTime += Time.deltaTime;

        public void Rebind()
        {
            mState = string.Empty;
            mTime = 0f;
        }

        public void Play(string stateName, int layer = -1, float normalizedTime = float.NegativeInfinity)
        {
            if (stateName != mState || !float.IsNegativeInfinity(normalizedTime))
            {
                mTime = float.IsNegativeInfinity(normalizedTime) ? 0f : normalizedTime;
            }
            mState = stateName;
        }

        public void CrossFade(string stateName, float normalizedTransitionDuration) => Play(stateName, -1, 0f);
        public void SetTrigger(string name) => Play(name, -1, 0f);

        public AnimatorStateInfo GetCurrentAnimatorStateInfo(int layerIndex) => new AnimatorStateInfo { mName = mState, normalizedTime = mTime };
    }

    /// <summary>The legacy animation component.</summary>
    public sealed class Animation : Behaviour
    {
    }
}
