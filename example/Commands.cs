/*
 * Turns one text command line into an Engine call or a printout on the given writer. The public
 * Run splits the line with Words and hands the words to the private Run, which switches on the
 * first word. Object paths are resolved by Find, which throws ArgumentException on a miss; the
 * public Run catches that and prints it, so a script keeps going. Show prints each object that
 * carries a UI or slot component, under its PathOf path.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Object = UnityEngine.Object;

/// <summary>
/// What the player does, one command a line: click PATH, drag FROM TO, key KEYCODE, gui LABEL,
/// wait SECONDS, show [PATH], scene, quit. PATH is a GameObject.Find path; a path with spaces is
/// quoted; PATH#N is the child N (from 0) of PATH, for lists whose entries share one name.
/// </summary>
public static class Commands
{
    /// <summary>
    /// Runs one command; false after quit.
    /// </summary>
    public static bool Run(string line, TextWriter output)
    {
        List<string> words = Words(line);
        // Blank lines and lines whose first word starts with # are skipped, and the session goes
        // on.
        if (words.Count == 0 || words[0].StartsWith("#")) return true;
        try
        {
            return Run(words, line, output);
        }
        catch (ArgumentException e)
        {
            output.WriteLine(e.Message);
            return true;
        }
    }

    private static bool Run(List<string> words, string line, TextWriter output)
    {
        switch (words[0])
        {
            case "click":
                Engine.Click(Find(words[1]));
                break;
            case "drag":
                Engine.Drag(Find(words[1]), Find(words[2]));
                break;
            case "key":
                Engine.Key((KeyCode)Enum.Parse(typeof(KeyCode), words[1]));
                break;
            case "gui":
                // Cuts the leading gui and the spaces after it from the trimmed raw line, so "gui
                // Start Game" gives the label Start Game, keeping its inner spaces and any quotes.
                Engine.Gui(line.Trim().Substring(4).Trim());
                break;
            case "wait":
                Engine.Run(float.Parse(words[1], CultureInfo.InvariantCulture));
                break;
            case "show":
                Show(words.Count > 1 ? Find(words[1]).transform : null, output);
                break;
            case "scene":
                output.WriteLine(Engine.CurrentScene);
                break;
            case "quit":
                return false;
            default:
                output.WriteLine("Unknown command: " + words[0]);
                break;
        }
        return true;
    }

    private static GameObject Find(string path)
    {
        // The last # marks a child index: Canvas/List#2 finds Canvas/List, then takes its child at
        // index 2.
        int hash = path.LastIndexOf('#');
        GameObject obj = GameObject.Find(hash < 0 ? path : path.Substring(0, hash));
        if (obj != null && hash >= 0) obj = obj.transform.GetChild(int.Parse(path.Substring(hash + 1))).gameObject;
        // GameObject.Find sees only active objects, so an inactive target is reported the same way
        // as a missing one.
        if (obj == null) throw new ArgumentException("No active object " + path);
        return obj;
    }

    /// <summary>
    /// Prints each active object under the path that shows something: its text, button, slider,
    /// toggle or item slot.
    /// </summary>
    private static void Show(Transform root, TextWriter output)
    {
        IEnumerable<Transform> roots = root != null ? new[] { root }
            : Object.FindObjectsOfType<Transform>().Where(t => t.parent == null);
        foreach (Transform top in roots)
        {
            foreach (Transform t in top.GetComponentsInChildren<Transform>())
            {
                List<string> parts = new List<string>();
                Text text = t.GetComponent<Text>();
                // Line breaks become " | " so that each object stays on one output line.
                if (text != null) parts.Add("\"" + (text.text ?? "").Replace("\n", " | ") + "\"");
                Button button = t.GetComponent<Button>();
                // A button counts as disabled when its component is off or it is not interactable.
                if (button != null) parts.Add(button.enabled && button.interactable ? "[button]" : "[button, disabled]");
                Toggle toggle = t.GetComponent<Toggle>();
                if (toggle != null) parts.Add(toggle.isOn ? "[x]" : "[ ]");
                Slider slider = t.GetComponent<Slider>();
                if (slider != null) parts.Add("slider " + slider.value.ToString(CultureInfo.InvariantCulture) + "/" + slider.maxValue.ToString(CultureInfo.InvariantCulture));
                Item item = t.GetComponent<Item>();
                if (item != null) parts.Add(item.Data == null ? "slot: empty" : "slot: " + item.Data.Type + " x" + item.Count);
                if (parts.Count > 0) output.WriteLine(PathOf(t) + "  " + string.Join(" ", parts));
            }
        }
    }

    private static string PathOf(Transform t)
    {
        // Builds the name chain from the scene root down, e.g. Canvas/Panel/Ok.
        return t.parent == null ? t.name : PathOf(t.parent) + "/" + t.name;
    }

    private static List<string> Words(string line)
    {
        List<string> words = new List<string>();
        int i = 0;
        while (i < line.Length)
        {
            if (line[i] == ' ') { i++; continue; }
            // A word that opens with a quote runs to the next quote, so click "Main Panel/Ok"
            // gives two words; an unclosed quote runs to the end of the line.
            char end = line[i] == '"' ? '"' : ' ';
            int start = end == '"' ? i + 1 : i;
            int stop = line.IndexOf(end, start);
            if (stop < 0) stop = line.Length;
            words.Add(line.Substring(start, stop - start));
            // Steps past the closing quote or space; a quote inside an unquoted word stays a plain
            // character.
            i = stop + 1;
        }
        return words;
    }
}
