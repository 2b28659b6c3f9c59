using System;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Reflection;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

/// <summary>
/// The host's part, what the Unity player does: builds each scene from scenes/*.xml and delivers the
/// player's taps, the inspector's values and the passing of time, as typed commands.
/// </summary>
public static class Host
{
    const BindingFlags Members = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic;

    static Host()
    {
        SceneManager.sceneLoaded += (scene, mode) => View.LoadScene(SceneFile(scene.name));
    }

    /// <summary>A numeric scene is a level; selectChapter and UIChange are the level select.</summary>
    static string SceneFile(string name) => Path.Combine(AppContext.BaseDirectory, "scenes",
        (int.TryParse(name, out _) ? "level" : name == "selectChapter" ? "UIChange" : name) + ".xml");

    public static void Start(string scene)
    {
        CultureInfo.CurrentCulture = CultureInfo.InvariantCulture;
        _ = typeof(UIManager).Assembly; // the game's scripts, for the views' component names
        Engine.Reset();
        SceneManager.LoadScene(scene);
        Engine.Run(2 * Engine.FrameTime); // loads at the end of the first frame, starts in the second
    }

    public static void Execute(string line, TextWriter output)
    {
        line = line.Trim();
        if (line.Length == 0 || line.StartsWith("#")) return;
        var w = line.Split(' ', line.StartsWith("set ") ? 4 : 3);
        if (w[0] == "wait") Engine.Run(float.Parse(w[1], CultureInfo.InvariantCulture));
        else if (w[0] == "show") Show(output);
        else if (w[0] == "set") Set(Find(w[1], output), w[2], w[3], output);
        else Tap(Find(w[0], output), w[1], w.Length > 2 ? w[2] : null, output);
    }

    static GameObject Find(string name, TextWriter output)
    {
        var g = GameObject.Find(name);
        if (g == null) output.WriteLine("no active object named " + name);
        return g;
    }

    static void Set(GameObject g, string field, string value, TextWriter output)
    {
        var c = g?.GetComponents<Component>().FirstOrDefault(x => x.GetType().GetField(field) != null);
        if (c == null) output.WriteLine("no field " + field);
        else c.GetType().GetField(field).SetValue(c, View.Convert(value, c.GetType().GetField(field).FieldType, GameObject.Find));
    }

    /// <summary>A button wired to the method, or a native or ad callback: SendMessage, then a frame.</summary>
    static void Tap(GameObject g, string method, string argument, TextWriter output)
    {
        if (g == null) return;
        var m = g.GetComponents<MonoBehaviour>().Select(c => c.GetType().GetMethod(method, Members)).FirstOrDefault(x => x != null);
        if (m == null)
        {
            output.WriteLine("no method " + method + " on " + g.name);
            return;
        }
        var p = m.GetParameters();
        g.SendMessage(method, p.Length == 0 ? null : View.Convert(argument, p[0].ParameterType, GameObject.Find));
        Engine.Frame();
    }

    /// <summary>The active objects: name, text, font, sprite, alpha, interactable, camera size; where they are, under the
    /// Canvas only when not at (0, 0, 0).</summary>
    public static void Show(TextWriter output)
    {
        foreach (var g in Engine.Objects().Where(x => x.activeInHierarchy))
        {
            var t = g.transform;
            int depth = 0;
            for (var p = t.parent; p != null; p = p.parent) depth++;
            var root = t;
            while (root.parent != null) root = root.parent;
            string s = new string(' ', 2 * depth) + g.name;
            var text = g.GetComponent<Text>();
            if (text != null) s += " \"" + text.text + "\"";
            if (text?.font != null) s += " font=" + text.font.name + " " + text.fontSize;
            var graphic = g.GetComponent<Graphic>();
            var sprite = g.GetComponent<Image>()?.sprite ?? g.GetComponent<SpriteRenderer>()?.sprite;
            if (sprite != null) s += " sprite=" + sprite.name;
            if (graphic != null && graphic.color.a < 1) s += " alpha=" + graphic.color.a.ToString("0.##");
            if (g.GetComponent<Button>() is Button b && !b.interactable) s += " not interactable";
            if (g.GetComponent<Slider>() is Slider slider) s += " value=" + slider.value.ToString("0.##");
            if (g.GetComponent<Animator>()?.state is string state) s += " playing " + state;
            if (g.GetComponent<Camera>() is Camera camera) s += " size=" + camera.orthographicSize.ToString("0.##");
            var at = t.position;
            if (root.name != "Canvas" || at.x != 0 || at.y != 0 || at.z != 0) s += " at " + at;
            if (t.localScale.x != 1 || t.localScale.y != 1) s += " scale " + t.localScale;
            output.WriteLine(s);
        }
    }
}
