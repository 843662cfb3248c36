/*
 * Parses the text files of the Scenes folder and builds GameObject trees from them, which Engine
 * loads by name. RegisterAll registers one factory per scene file and one per prefab of
 * Prefabs.txt; each factory runs its lines through Build, and scene factories first read them with
 * ReadLines, which inlines include lines. Build works in two passes. It first creates every object
 * and its components and queues each field assignment as a closure; then it runs the queue and
 * deactivates the objects marked Inactive, so values may point forward. ReadToken and Split cut
 * text outside quotes and brackets, and Parse, Reference and FindType turn the text values into
 * objects and types.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Reflection;
using UnityEngine;
using UnityEngine.Events;
using NodeCanvas.Framework;
using Object = UnityEngine.Object;

/// <summary>
/// Builds a scene or a prefab from the plain text that stands in for Unity's scene and prefab
/// files. One line an object: its path, then its components with the field values and the button
/// wiring that the scene holds, e.g.
///   CanvasInterface/PanelMain/World  Image Button(onClick=@CanvasInterface/PanelMain:PanelMain.onWorld)
/// Values: numbers, true/false, enum names, "text", (x y z) vectors, @path for an object of the
/// same file (a component of the field's type on it), prefab:PATH, res:PATH (art), new:TYPE for a
/// graph. An event takes @path:Type.Method or @path:Type.Method(@argument path:Type), several
/// joined with +. Transform(...) sets the object's transform, Inactive makes the object start off,
/// Blackboard(name=value) adds variables, "include NAME" reads another file of the folder, and
/// "prefab PATH" starts a prefab whose lines follow.
/// </summary>
public static class SceneFile
{
    private static readonly string Folder = Path.Combine(AppContext.BaseDirectory, "Scenes");

    /// <summary>
    /// FindType tries these prefixes in order for each assembly; the empty one comes first, so
    /// types without a namespace match by their bare name.
    /// </summary>
    private static readonly string[] Namespaces = { "", "UnityEngine.", "UnityEngine.UI.", "UnityEngine.EventSystems.", "UnityEngine.AI.",
        "UnityEngine.Purchasing.", "NodeCanvas.Framework.", "NodeCanvas.StateMachines.", "CitySceneNamespace." };

    /// <summary>
    /// Registers every scene file of the folder as a scene, and the prefabs of Prefabs.txt.
    /// </summary>
    public static void RegisterAll()
    {
        foreach (string file in Directory.GetFiles(Folder, "*.txt"))
        {
            string name = Path.GetFileNameWithoutExtension(file);
            if (name == "Prefabs")
            {
                foreach (KeyValuePair<string, List<string>> prefab in Prefabs(ReadLines(name)))
                {
                    Engine.RegisterPrefab(prefab.Key, () => Build(prefab.Value));
                }
            }
            else if (!name.StartsWith("_"))
            {
                // Files whose name starts with _ are not scenes, but include can still pull them
                // into one. A scene file is read again on every build, while a prefab's lines are
                // read once and each call builds a fresh copy from them.
                Engine.RegisterScene(name, () => Build(ReadLines(name)));
            }
        }
    }

    private static List<string> ReadLines(string name)
    {
        List<string> lines = new List<string>();
        foreach (string raw in File.ReadAllLines(Path.Combine(Folder, name + ".txt")))
        {
            string line = raw.Trim();
            if (line.Length == 0 || line.StartsWith("#")) continue;
            // An include line is replaced by the lines of the named file, read the same way, so
            // includes nest.
            if (line.StartsWith("include ")) lines.AddRange(ReadLines(line.Substring(8).Trim()));
            else lines.Add(line);
        }
        return lines;
    }

    private static Dictionary<string, List<string>> Prefabs(List<string> lines)
    {
        Dictionary<string, List<string>> prefabs = new Dictionary<string, List<string>>();
        List<string> current = null;
        foreach (string line in lines)
        {
            // A prefab line opens a new list that collects the following lines until the next
            // prefab line; a repeated prefab name keeps only its last list.
            if (line.StartsWith("prefab ")) prefabs[line.Substring(7).Trim()] = current = new List<string>();
            else current.Add(line);
        }
        return prefabs;
    }

    /// <summary>
    /// Creates the objects of the lines and returns the first one. Values are set once every
    /// object exists, so a line may point at an object of a later line.
    /// </summary>
    private static GameObject Build(List<string> lines)
    {
        // objects maps every full path, e.g. CanvasInterface/PanelMain, to its GameObject; values
        // holds the deferred assignments; inactive holds the objects to switch off at the end.
        Dictionary<string, GameObject> objects = new Dictionary<string, GameObject>();
        List<Action> values = new List<Action>();
        List<GameObject> inactive = new List<GameObject>();

        foreach (string line in lines)
        {
            int at = 0;
            string path = ReadToken(line, ref at);
            List<KeyValuePair<string, string>> components = new List<KeyValuePair<string, string>>();
            while (at < line.Length)
            {
                string token = ReadToken(line, ref at);
                if (token.Length == 0) break;
                int open = token.IndexOf('(');
                // Button(onClick=x) becomes Button plus the text between the first ( and the last
                // character, which is the closing bracket; a bare name like Image gets a null
                // value.
                components.Add(open < 0 ? new KeyValuePair<string, string>(token, null)
                    : new KeyValuePair<string, string>(token.Substring(0, open), token.Substring(open + 1, token.Length - open - 2)));
            }

            int count = 1;
            int star = path.LastIndexOf('*');
            // A trailing *N repeats the line: Slot*3 makes Slot, Slot (1) and Slot (2). Because
            // the test is star > 0, a * in the first position stays part of the name.
            if (star > 0)
            {
                count = int.Parse(path.Substring(star + 1));
                path = path.Substring(0, star);
            }
            for (int i = 0; i < count; i++)
            {
                string name = i == 0 ? path : path + " (" + i + ")";
                GameObject obj;
                // A path that already exists, from an earlier line or from a prefab's children,
                // only gets more components, so a later line can extend an object.
                if (!objects.TryGetValue(name, out obj))
                {
                    obj = Create(name, components, objects);
                }
                AddComponents(obj, components, objects, values, inactive);
            }
        }

        // Runs only after every line has been created, which is what lets @path values name
        // objects from later lines.
        foreach (Action value in values) value();
        // Deactivation comes last, so every object is created and assigned while it is still
        // active.
        foreach (GameObject obj in inactive) obj.SetActive(false);
        return objects.Values.FirstOrDefault();
    }

    /// <summary>
    /// A new object under its parent's path, or an instance of the prefab that Prefab("PATH")
    /// names, whose children join the file's paths.
    /// </summary>
    private static GameObject Create(string path, List<KeyValuePair<string, string>> components, Dictionary<string, GameObject> objects)
    {
        int slash = path.LastIndexOf('/');
        // The parent's path must already be in objects, from an earlier line or a prefab instance;
        // otherwise the dictionary lookup throws.
        GameObject parent = slash < 0 ? null : objects[path.Substring(0, slash)];
        string name = path.Substring(slash + 1);
        KeyValuePair<string, string> prefab = components.Find(c => c.Key == "Prefab");
        GameObject obj;
        if (prefab.Key != null)
        {
            // The Prefab value is loaded from Resources with its quotes trimmed, then
            // instantiated.
            obj = Object.Instantiate(Resources.Load<GameObject>(prefab.Value.Trim('"')));
            obj.name = name;
            foreach (Transform child in obj.GetComponentsInChildren<Transform>(true))
            {
                // Inactive children are included. A prefab at Canvas/Slot with a child Frame/Icon
                // registers Canvas/Slot/Frame/Icon, so later lines can reach and extend it.
                if (child != obj.transform) objects[path + RelativePath(child, obj.transform)] = child.gameObject;
            }
        }
        else
        {
            // A Canvas, or any child of an object with a RectTransform, gets a RectTransform from
            // the start.
            bool rect = components.Exists(c => c.Key == "Canvas") || (parent != null && parent.transform is RectTransform);
            obj = rect ? new GameObject(name, typeof(RectTransform)) : new GameObject(name);
        }
        if (parent != null) obj.transform.SetParent(parent.transform, false);
        objects[path] = obj;
        return obj;
    }

    private static string RelativePath(Transform child, Transform root)
    {
        // Returns the path below root with a leading slash, e.g. /Frame/Icon, or an empty string
        // for root itself.
        return child == root ? "" : RelativePath(child.parent, root) + "/" + child.name;
    }

    private static void AddComponents(GameObject obj, List<KeyValuePair<string, string>> components, Dictionary<string, GameObject> objects,
        List<Action> values, List<GameObject> inactive)
    {
        foreach (KeyValuePair<string, string> component in components)
        {
            {
                // Prefab was handled in Create and Inactive is only recorded here; neither is a
                // component type.
                if (component.Key == "Prefab") continue;
                if (component.Key == "Inactive")
                {
                    inactive.Add(obj);
                    continue;
                }
                Type type = FindType(component.Key);
                // Any Transform type, RectTransform included, maps to the object's own transform.
                // Other types reuse an existing component before adding one, so a repeated line or
                // a prefab's component is not doubled.
                Component target = typeof(Transform).IsAssignableFrom(type) ? obj.transform : obj.GetComponent(type) ?? obj.AddComponent(type);
                if (component.Value != null)
                {
                    foreach (string assignment in Split(component.Value, ','))
                    {
                        int equals = assignment.IndexOf('=');
                        string member = assignment.Substring(0, equals).Trim();
                        string value = assignment.Substring(equals + 1).Trim();
                        // Queued rather than applied, because the value may name an object that
                        // does not exist yet.
                        values.Add(() => Assign(target, member, value, objects));
                    }
                }
            }
        }
    }

    private static void Assign(Component target, string member, string value, Dictionary<string, GameObject> objects)
    {
        const BindingFlags flags = BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance | BindingFlags.FlattenHierarchy;
        Type type = target.GetType();
        FieldInfo field = null;
        PropertyInfo property = null;
        // GetField and GetProperty do not return private members declared on base types, so the
        // loop climbs the hierarchy until one matches.
        for (Type t = type; t != null && field == null && property == null; t = t.BaseType)
        {
            field = t.GetField(member, flags);
            property = field == null ? t.GetProperty(member, flags) : null;
        }

        // A Blackboard with no such member takes the name as a variable. true or false become
        // bool, null stays null, and anything else goes to Parse as float, though a quoted value
        // still comes back as a string.
        if (field == null && property == null && target is Blackboard)
        {
            ((Blackboard)target).SetValue(member, value == "null" ? null : Parse(value, value == "true" || value == "false" ? typeof(bool) : typeof(float), objects));
            return;
        }
        if (field == null && property == null)
        {
            throw new Exception("No member " + member + " on " + type.Name);
        }

        Type memberType = field != null ? field.FieldType : property.PropertyType;
        if (typeof(UnityEventBase).IsAssignableFrom(memberType))
        {
            // Calls are appended to the event object the member already holds; the event itself is
            // not replaced.
            UnityEventBase unityEvent = (UnityEventBase)(field != null ? field.GetValue(target) : property.GetValue(target));
            foreach (string call in value.Split('+'))
            {
                AddCall(unityEvent, call.Trim(), objects);
            }
            return;
        }

        // Parse decides mostly from the text's form and uses memberType to finish the value, e.g.
        // (1 2) into a Vector2 field.
        object parsed = Parse(value, memberType, objects);
        if (field != null) field.SetValue(target, parsed);
        else property.SetValue(target, parsed);
    }

    /// <summary>
    /// @path:Type.Method or @path:Type.Method(@argument path:Type), as Unity keeps a button's
    /// persistent call.
    /// </summary>
    private static void AddCall(UnityEventBase unityEvent, string call, Dictionary<string, GameObject> objects)
    {
        string argument = null;
        int open = call.IndexOf('(');
        if (open >= 0)
        {
            // Takes everything between the first ( and the final character, so
            // PanelMain.onTab(@Canvas/Tab:Toggle) gives the argument @Canvas/Tab:Toggle.
            argument = call.Substring(open + 1, call.Length - open - 2);
            call = call.Substring(0, open);
        }
        int dot = call.LastIndexOf('.');
        // The last dot splits the target from the method name:
        // @CanvasInterface/PanelMain:PanelMain.onWorld targets the PanelMain component and names
        // the method onWorld.
        Object target = Reference(call.Substring(0, dot), objects);
        object value = argument == null ? null : argument.StartsWith("@") ? Reference(argument, objects) : Parse(argument, typeof(string), objects);
        // AddPersistentListener is looked up by name on the event's runtime type and invoked with
        // the target, the method name and the argument, which is null when the call has none.
        unityEvent.GetType().GetMethod("AddPersistentListener").Invoke(unityEvent, new object[] { target, call.Substring(dot + 1), value });
    }

    /// <summary>
    /// @path is the object; @path:Type its component of that type.
    /// </summary>
    private static Object Reference(string text, Dictionary<string, GameObject> objects)
    {
        string[] parts = text.Substring(1).Split(':');
        GameObject obj = objects[parts[0]];
        // @Canvas/Panel gives the GameObject and @Canvas/Panel:Button its Button component; the
        // path must be a key of objects.
        return parts.Length == 1 ? (Object)obj : obj.GetComponent(FindType(parts[1]));
    }

    private static object Parse(string value, Type type, Dictionary<string, GameObject> objects)
    {
        CultureInfo c = CultureInfo.InvariantCulture;
        // The checks run in this order, so a quoted "null" stays text; a quoted value also turns
        // each backslash-n pair into a line break.
        if (value.StartsWith("\"")) return value.Substring(1, value.Length - 2).Replace("\\n", "\n");
        if (value == "null") return null;
        if (value.StartsWith("prefab:")) return Resources.Load<GameObject>(value.Substring(7));
        // Calls the generic Resources.Load with the member's type, so an Image.sprite member loads
        // a Sprite.
        if (value.StartsWith("res:")) return typeof(Resources).GetMethods().First(m => m.Name == "Load" && m.IsGenericMethod)
            .MakeGenericMethod(type).Invoke(null, new object[] { value.Substring(4) });
        if (value.StartsWith("new:")) return Activator.CreateInstance(FindType(value.Substring(4)));
        if (value.StartsWith("@"))
        {
            GameObject obj = objects[value.Substring(1)];
            // A GameObject member gets the object itself; any other member gets the object's
            // component of the member's type.
            return type == typeof(GameObject) ? obj : (object)obj.GetComponent(type);
        }
        if (value.StartsWith("("))
        {
            // The brackets are trimmed and the text split on spaces. (1 2) fills a Vector2, (1 1 1
            // 0.5) a Color, and any other type takes the first three numbers as a Vector3.
            float[] n = value.Trim('(', ')').Split(' ', StringSplitOptions.RemoveEmptyEntries).Select(x => float.Parse(x, c)).ToArray();
            if (type == typeof(Vector2)) return new Vector2(n[0], n[1]);
            if (type == typeof(Color)) return new Color(n[0], n[1], n[2], n[3]);
            return new Vector3(n[0], n[1], n[2]);
        }
        if (type.IsEnum) return Enum.Parse(type, value);
        if (type == typeof(string)) return value;
        // Numbers and bools parse with the invariant culture, so 0.5 reads the same on every
        // system locale.
        return Convert.ChangeType(value, type, c);
    }

    private static Type FindType(string name)
    {
        // Assemblies, then namespace prefixes, are tried in order, and the first type found wins.
        foreach (Assembly assembly in new[] { typeof(Loading).Assembly, typeof(GameObject).Assembly, typeof(SceneFile).Assembly })
        {
            foreach (string ns in Namespaces)
            {
                Type type = assembly.GetType(ns + name);
                if (type != null) return type;
            }
        }
        throw new Exception("Unknown type " + name);
    }

    /// <summary>
    /// A path or a component: up to the next space outside quotes and brackets.
    /// </summary>
    private static string ReadToken(string line, ref int at)
    {
        while (at < line.Length && line[at] == ' ') at++;
        int start = at;
        int depth = 0;
        bool quoted = false;
        // Quotes toggle and brackets nest, so Text(text="a b") and (1 2 3) each stay one token.
        for (; at < line.Length; at++)
        {
            char ch = line[at];
            if (ch == '"') quoted = !quoted;
            else if (!quoted && ch == '(') depth++;
            else if (!quoted && ch == ')') depth--;
            else if (!quoted && depth == 0 && ch == ' ') break;
        }
        string token = line.Substring(start, at - start);
        // A token wrapped in quotes loses them: "Canvas/Main Panel" gives Canvas/Main Panel.
        return token.StartsWith("\"") ? token.Substring(1, token.Length - 2) : token;
    }

    private static List<string> Split(string text, char separator)
    {
        List<string> parts = new List<string>();
        int depth = 0, start = 0;
        bool quoted = false;
        // Splits only at separators outside quotes and brackets: x=(1 2),y="a,b" gives x=(1 2) and
        // y="a,b".
        for (int i = 0; i < text.Length; i++)
        {
            char ch = text[i];
            if (ch == '"') quoted = !quoted;
            else if (!quoted && ch == '(') depth++;
            else if (!quoted && ch == ')') depth--;
            else if (!quoted && depth == 0 && ch == separator)
            {
                parts.Add(text.Substring(start, i - start));
                start = i + 1;
            }
        }
        // The tail is always added, so text without a separator gives a single part.
        parts.Add(text.Substring(start));
        return parts;
    }
}
