// Stand-in for UnityEngine (Unity is the host and is not here): Unity's serialization rules, used by
// Instantiate (deep copy of a GameObject tree) and JsonUtility.
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Reflection;
using System.Runtime.CompilerServices;
using System.Text;
using System.Text.Json;

namespace UnityEngine
{
    /// <summary>
    /// What Unity serializes: public or [SerializeField] instance fields, not [NonSerialized],
    /// readonly or const, whose value is a primitive, enum, string, UnityEngine.Object reference,
    /// [Serializable] class or struct of the game's or the stand-ins' own, or an array or List of
    /// those. A field declared as object or as an abstract class follows its value's type.
    /// </summary>
    internal static class Serialized
    {
        private const int MaxDepth = 10;
        private static readonly Type[] EngineBases = { typeof(Object), typeof(Component), typeof(Behaviour), typeof(MonoBehaviour), typeof(ScriptableObject) };
        private static readonly Dictionary<(Type, bool), List<FieldInfo>> sFields = new Dictionary<(Type, bool), List<FieldInfo>>();

        internal static List<FieldInfo> Fields(Type type, bool skipEngineBases)
        {
            if (sFields.TryGetValue((type, skipEngineBases), out List<FieldInfo> list))
            {
                return list;
            }
            list = new List<FieldInfo>();
            for (Type t = type; t != null && t != typeof(object); t = t.BaseType)
            {
                if (skipEngineBases && Array.IndexOf(EngineBases, t) >= 0)
                {
                    continue;
                }
                List<FieldInfo> own = new List<FieldInfo>();
                foreach (FieldInfo f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                {
                    if (!f.IsInitOnly && !f.IsDefined(typeof(NonSerializedAttribute), false) && (f.IsPublic || f.IsDefined(typeof(SerializeField), false)))
                    {
                        own.Add(f);
                    }
                }
                list.InsertRange(0, own);
            }
            sFields[(type, skipEngineBases)] = list;
            return list;
        }

        internal static bool IsPlain(Type t) => t.IsPrimitive || t.IsEnum || t == typeof(string) || t == typeof(decimal);
        internal static bool IsList(Type t) => t.IsGenericType && t.GetGenericTypeDefinition() == typeof(List<>);

        /// <summary>A [Serializable] class or struct of the game or the stand-ins (not of the .NET library).</summary>
        internal static bool IsComposite(Type t)
        {
            return t.IsDefined(typeof(SerializableAttribute), false) && !IsPlain(t) && !t.IsArray && t.Assembly != typeof(object).Assembly
                && !typeof(Delegate).IsAssignableFrom(t) && !typeof(Object).IsAssignableFrom(t);
        }

        internal static object New(Type t)
        {
            return t.IsValueType || t.GetConstructor(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic, null, Type.EmptyTypes, null) != null
                ? Activator.CreateInstance(t, true)
                : RuntimeHelpers.GetUninitializedObject(t);
        }

        /// <summary>
        /// Copies the serialized fields of source into target; references to objects in the map
        /// point to their copies.
        /// </summary>
        internal static void CopyFields(object source, object target, Dictionary<Object, Object> map, int depth)
        {
            foreach (FieldInfo f in Fields(source.GetType(), false))
            {
                if (TryCopy(f.GetValue(source), f.FieldType, map, depth, out object value))
                {
                    f.SetValue(target, value);
                }
            }
        }

        private static bool TryCopy(object value, Type declared, Dictionary<Object, Object> map, int depth, out object copy)
        {
            copy = null;
            if (value is null)
            {
                return declared == typeof(object) || declared.IsAbstract || declared.IsArray || IsList(declared) || IsPlain(declared)
                    || typeof(Object).IsAssignableFrom(declared) || IsComposite(declared);
            }
            Type t = value.GetType();
            if (IsPlain(t))
            {
                copy = value;
                return true;
            }
            if (value is Object o)
            {
                copy = map.TryGetValue(o, out Object mapped) ? mapped : o;
                return true;
            }
            if (depth > MaxDepth)
            {
                return false;
            }
            if (t.IsArray && t.GetArrayRank() == 1)
            {
                Array source = (Array)value;
                Array array = Array.CreateInstance(t.GetElementType(), source.Length);
                for (int i = 0; i < source.Length; i++)
                {
                    if (TryCopy(source.GetValue(i), t.GetElementType(), map, depth + 1, out object element))
                    {
                        array.SetValue(element, i);
                    }
                }
                copy = array;
                return true;
            }
            if (IsList(t))
            {
                IList list = (IList)Activator.CreateInstance(t);
                Type element = t.GetGenericArguments()[0];
                foreach (object item in (IList)value)
                {
                    list.Add(TryCopy(item, element, map, depth + 1, out object c) ? c : null);
                }
                copy = list;
                return true;
            }
            if (IsComposite(t))
            {
                copy = New(t);
                CopyFields(value, copy, map, depth + 1);
                return true;
            }
            if (declared == typeof(object))
            {
                copy = value;
                return true;
            }
            return false;
        }
    }

    /// <summary>
    /// Instantiate: a deep copy of a GameObject tree and its components (new instances, then their
    /// serialized fields copied, references inside the tree pointed at the copies).
    /// </summary>
    internal static class Cloner
    {
        internal static T Instantiate<T>(T original, Transform parent, bool worldPositionStays, bool hasPose, Vector3 position, Quaternion rotation) where T : Object
        {
            if (!original)
            {
                throw new ArgumentException("The Object you want to instantiate is null.");
            }
            GameObject source = original as GameObject ?? (original as Component)?.gameObject;
            if (source is null)
            {
                Object copy = (Object)Serialized.New(original.GetType());
                Serialized.CopyFields(original, copy, new Dictionary<Object, Object>(), 0);
                copy.name = original.name + "(Clone)";
                return (T)copy;
            }
            Dictionary<Object, Object> map = new Dictionary<Object, Object>();
            GameObject root = CopyTree(source, map);
            foreach (KeyValuePair<Object, Object> pair in map)
            {
                if (pair.Key is Component)
                {
                    Serialized.CopyFields(pair.Key, pair.Value, map, 0);
                }
            }
            root.name = source.name + "(Clone)";
            Transform rt = root.transform;
            Engine.AddRoot(root);
            if (hasPose)
            {
                rt.mLocalPosition = position;
                rt.mLocalRotation = rotation;
            }
            else if (parent is null || worldPositionStays)
            {
                rt.mLocalPosition = source.transform.position;
                rt.mLocalRotation = source.transform.rotation;
                rt.mLocalScale = source.transform.lossyScale;
            }
            if (!(parent is null))
            {
                rt.SetParent(parent, worldPositionStays);
            }
            Engine.Sync(root);
            return (T)map[original];
        }

        private static GameObject CopyTree(GameObject source, Dictionary<Object, Object> map)
        {
            GameObject copy = new GameObject(source.name, source.transform is RectTransform);
            copy.tag = source.tag;
            copy.SetActiveQuiet(source.activeSelf);
            copy.mAsset = Engine.BuildingPrefab;
            map[source] = copy;
            map[source.transform] = copy.transform;
            foreach (Component c in source.mComponents)
            {
                if (c is Transform)
                {
                    continue;
                }
                Component clone = (Component)Activator.CreateInstance(c.GetType(), true);
                clone.mGameObject = copy;
                copy.mComponents.Add(clone);
                map[c] = clone;
            }
            foreach (Transform child in source.transform.mChildren)
            {
                GameObject childCopy = CopyTree(child.mGameObject, map);
                childCopy.transform.mParent = copy.transform;
                copy.transform.mChildren.Add(childCopy.transform);
            }
            return copy;
        }
    }

    /// <summary>
    /// JSON of the serialized fields (enums as numbers); a UnityEngine.Object field is written as
    /// its Resources path and read back with Resources.Load of the field's type.
    /// </summary>
    public static class JsonUtility
    {
        public static string ToJson(object obj) => ToJson(obj, false);

        public static string ToJson(object obj, bool prettyPrint)
        {
            if (obj is null)
            {
                return string.Empty;
            }
            using MemoryStream stream = new MemoryStream();
            using (Utf8JsonWriter writer = new Utf8JsonWriter(stream, new JsonWriterOptions { Indented = prettyPrint }))
            {
                WriteObject(writer, obj, 0);
            }
            return Encoding.UTF8.GetString(stream.ToArray());
        }

        public static T FromJson<T>(string json) => (T)FromJson(json, typeof(T));

        public static object FromJson(string json, Type type)
        {
            if (typeof(Object).IsAssignableFrom(type))
            {
                throw new ArgumentException("Cannot deserialize JSON to new instances of type '" + type.Name + "'.");
            }
            object obj = Serialized.New(type);
            using JsonDocument doc = JsonDocument.Parse(json);
            ReadFields(doc.RootElement, obj, 0);
            return obj;
        }

        public static void FromJsonOverwrite(string json, object objectToOverwrite)
        {
            using JsonDocument doc = JsonDocument.Parse(json);
            ReadFields(doc.RootElement, objectToOverwrite, 0);
        }

        private static void WriteObject(Utf8JsonWriter writer, object obj, int depth)
        {
            writer.WriteStartObject();
            foreach (FieldInfo f in Serialized.Fields(obj.GetType(), true))
            {
                object value = f.GetValue(obj);
                Type type = value?.GetType() ?? f.FieldType;
                if (Writable(type) && depth < 10)
                {
                    writer.WritePropertyName(f.Name);
                    WriteValue(writer, value, type, depth);
                }
            }
            writer.WriteEndObject();
        }

        private static bool Writable(Type t)
        {
            Type element = t.IsArray ? t.GetElementType() : Serialized.IsList(t) ? t.GetGenericArguments()[0] : null;
            return Serialized.IsPlain(t) || typeof(Object).IsAssignableFrom(t) || Serialized.IsComposite(t) || (element != null && Writable(element));
        }

        private static void WriteValue(Utf8JsonWriter writer, object value, Type type, int depth)
        {
            switch (value)
            {
                case null when type == typeof(string):
                    writer.WriteStringValue(string.Empty);
                    break;
                case null when typeof(Object).IsAssignableFrom(type):
                    writer.WriteNullValue();
                    break;
                case null when type.IsArray || Serialized.IsList(type):
                    writer.WriteStartArray();
                    writer.WriteEndArray();
                    break;
                case null:
                    WriteObject(writer, Serialized.New(type), depth + 1);
                    break;
                case string s:
                    writer.WriteStringValue(s);
                    break;
                case bool b:
                    writer.WriteBooleanValue(b);
                    break;
                case Enum e:
                    writer.WriteNumberValue(Convert.ToInt64(e));
                    break;
                case float f:
                    writer.WriteNumberValue(float.IsFinite(f) ? f : 0f);
                    break;
                case double d:
                    writer.WriteNumberValue(double.IsFinite(d) ? d : 0d);
                    break;
                case char c:
                    writer.WriteNumberValue(c);
                    break;
                case Object o:
                    if (o)
                    {
                        // Unity's JsonUtility writes a UnityEngine.Object reference as an object
                        // holding its instance ID. This stub writes a string instead: the object's
                        // Resources path, or its name when it has none. JSON from this stub
                        // therefore differs from Unity's for any field that refers to an asset or
                        // a component.
                        writer.WriteStringValue(o.mResourcePath ?? o.name);
                    }
                    else
                    {
                        writer.WriteNullValue();
                    }
                    break;
                case IList list:
                    writer.WriteStartArray();
                    Type element = type.IsArray ? type.GetElementType() : type.GetGenericArguments()[0];
                    foreach (object item in list)
                    {
                        WriteValue(writer, item, item?.GetType() ?? element, depth + 1);
                    }
                    writer.WriteEndArray();
                    break;
                default:
                    if (Serialized.IsPlain(type))
                    {
                        writer.WriteNumberValue(Convert.ToDecimal(value));
                    }
                    else
                    {
                        WriteObject(writer, value, depth + 1);
                    }
                    break;
            }
        }

        private static void ReadFields(JsonElement json, object target, int depth)
        {
            bool isObject = json.ValueKind == JsonValueKind.Object;
            foreach (FieldInfo f in Serialized.Fields(target.GetType(), true))
            {
                object current = f.GetValue(target);
                if (isObject && json.TryGetProperty(f.Name, out JsonElement value))
                {
                    f.SetValue(target, ReadValue(value, f.FieldType, current, depth));
                }
                else if (f.FieldType.IsArray || Serialized.IsList(f.FieldType) ? current is null : Serialized.IsComposite(f.FieldType))
                {
                    // As Unity's serializer, a missing list or serializable class is never left null.
                    f.SetValue(target, ReadValue(default, f.FieldType, current, depth));
                }
            }
        }

        private static object ReadValue(JsonElement json, Type type, object existing, int depth)
        {
            if (typeof(Object).IsAssignableFrom(type))
            {
                return json.ValueKind == JsonValueKind.String && json.GetString().Length > 0 ? Resources.Load(json.GetString(), type) : null;
            }
            if (type == typeof(string))
            {
                return json.ValueKind == JsonValueKind.String ? json.GetString() : json.ValueKind == JsonValueKind.Null ? null : json.GetRawText();
            }
            if (type == typeof(bool))
            {
                return json.ValueKind == JsonValueKind.True;
            }
            if (type.IsEnum)
            {
                return json.ValueKind == JsonValueKind.String ? Enum.Parse(type, json.GetString()) : Enum.ToObject(type, json.GetInt64());
            }
            if (Serialized.IsPlain(type))
            {
                return json.ValueKind == JsonValueKind.Number ? Convert.ChangeType(json.GetDecimal(), type) : Activator.CreateInstance(type);
            }
            if (type.IsArray || Serialized.IsList(type))
            {
                Type element = type.IsArray ? type.GetElementType() : type.GetGenericArguments()[0];
                IList list = (IList)Activator.CreateInstance(typeof(List<>).MakeGenericType(element));
                if (json.ValueKind == JsonValueKind.Array)
                {
                    foreach (JsonElement item in json.EnumerateArray())
                    {
                        list.Add(ReadValue(item, element, null, depth + 1));
                    }
                }
                if (!type.IsArray)
                {
                    return list;
                }
                Array array = Array.CreateInstance(element, list.Count);
                list.CopyTo(array, 0);
                return array;
            }
            if (depth > 10 || type.IsAbstract || type == typeof(object))
            {
                return existing;
            }
            object target = existing ?? Serialized.New(type);
            ReadFields(json, target, depth + 1);
            return target;
        }
    }
}
