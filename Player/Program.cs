// The start: does the Unity player's part. It builds each level in code (Levels), runs the frame loop in
// real time, takes the user's actions from standard input, one a line, and prints what the screen shows.
using System;
using System.Collections.Concurrent;
using System.Diagnostics;
using System.Globalization;
using System.Linq;
using System.Text;
using System.Threading;
using UnityEngine;
using UnityEngine.UI;

public static class Program
{
    static readonly Stopwatch clock = Stopwatch.StartNew();
    static TimeSpan lastFrame;

    public static int Main(string[] args)
    {
        var lines = new BlockingCollection<string>();
        new Thread(() =>
        {
            for (string line; (line = Console.ReadLine()) != null;) lines.Add(line);
            lines.CompleteAdding();
        }) { IsBackground = true }.Start();

        if (!Load(args.Length > 0 && args[0] == "example" ? Levels.Example : 0)) return 1;
        while (!lines.IsCompleted)
        {
            if (lines.TryTake(out var line, 33))
            {
                if (line.Trim() == "quit" || !Act(line)) break;
                Console.Write(Screen());
            }
            else if (!Tick()) return 1;
        }
        return 0;
    }

    // Replaces the scene with the level, runs its first frame and prints it.
    public static bool Load(int level)
    {
        Scene.objects.Clear();
        Application.levelToLoad = null;
        if (!Levels.Build(level))
        {
            Console.WriteLine("Level " + level + " is not built.");
            return false;
        }
        lastFrame = clock.Elapsed;
        Scene.Step(0);
        if (Application.levelToLoad is int next) return Load(next);
        Console.Write(Screen());
        return true;
    }

    // One frame of the given length; a level asked for in it is loaded at its end.
    public static bool Step(float deltaTime)
    {
        Scene.Step(deltaTime);
        return Application.levelToLoad is not int level || Load(level);
    }

    static bool Tick()
    {
        var now = clock.Elapsed;
        var deltaTime = (float)(now - lastFrame).TotalSeconds;
        lastFrame = now;
        return Step(deltaTime);
    }

    // wait SECONDS | key KEY | click NAME | type NAME TEXT; false when the program must end.
    public static bool Act(string line)
    {
        var words = line.Trim().Split(' ', 2);
        var rest = words.Length > 1 ? words[1] : "";
        switch (words[0])
        {
            case "wait":
                var end = clock.Elapsed + TimeSpan.FromSeconds(double.Parse(rest, CultureInfo.InvariantCulture));
                while (clock.Elapsed < end)
                {
                    Thread.Sleep(33);
                    if (!Tick()) return false;
                }
                return true;
            case "key" when Enum.TryParse(rest, out KeyCode key):
                Input.held.Add(key);
                try { return Tick(); }
                finally { Input.held.Remove(key); }
            case "click":
                Click(rest);
                return Tick();
            case "type":
                Type(rest);
                return Tick();
            default:
                Console.WriteLine("Unknown action: " + line);
                return true;
        }
    }

    static void Click(string name)
    {
        var target = Find(name);
        if (target?.GetComponent<Toggle>() is Toggle toggle) toggle.isOn = !toggle.isOn;
        else if (target?.GetComponent<Button>() is Button button) button.onClick?.Invoke(button);
        else if (GUI.drawn.Contains("<" + name + ">")) GUI.clicked = name;
        else Console.WriteLine("Nothing to click named " + name);
    }

    // The name is the shortest start of the words that names a field; the rest is the text.
    static void Type(string words)
    {
        for (int i = words.IndexOf(' '); i > 0; i = words.IndexOf(' ', i + 1))
        {
            string name = words.Substring(0, i), text = words.Substring(i + 1);
            if (Find(name)?.GetComponent<InputField>() is InputField field)
            {
                field.text = text;
                field.isFocused = false;
                field.onEndEdit?.Invoke(field);
                return;
            }
            if (GUI.drawn.Contains(name))
            {
                GUI.typed[name] = text;
                return;
            }
        }
        Console.WriteLine("No field to type into: " + words);
    }

    // The first object on screen with that name, or with that parent/child path.
    public static GameObject Find(string path)
    {
        var names = path.Split('/');
        return Scene.objects.FirstOrDefault(g => g.activeInHierarchy && Matches(g.transform, names, names.Length - 1));
    }

    static bool Matches(Transform t, string[] names, int i) =>
        t != null && t.name == names[i] && (i == 0 || Matches(t.parent, names, i - 1));

    static string Screen()
    {
        var screen = new StringBuilder("----\n");
        foreach (var root in Scene.objects.Where(g => g.transform.parent == null)) screen.Append(Print(root.transform, ""));
        foreach (var drawn in GUI.drawn) screen.AppendLine("GUI " + drawn);
        return screen.ToString();
    }

    // A visible object that shows something, or holds one that does, with what it shows.
    static string Print(Transform t, string indent)
    {
        if (!t.gameObject.activeSelf) return "";
        var below = string.Concat(t.Cast<Transform>().Select(child => Print(child, indent + "  ")));
        var shown = string.Join(", ", t.gameObject.GetComponents<Component>().Select(Show).Where(s => s != null));
        return shown == "" && below == "" ? "" : indent + t.name + (shown == "" ? "" : ": " + shown) + "\n" + below;
    }

    static string Show(Component c) => c switch
    {
        Text t => "\"" + t.text?.Replace("\n", " / ") + "\"",
        InputField f => "field [" + f.text + "]",
        Toggle t => "toggle " + (t.isOn ? "on" : "off"),
        Button => "button",
        Image i when i.enabled => "image",
        MeshRenderer m => m.material.name + " " + Show(m.material.color),
        Renderer r => "angle " + N(r.transform.eulerAngles.y) + ", " + string.Join(", ", r.materials.Select(m => m.name + " " + Show(m.color))),
        Light l => "intensity " + N(l.intensity),
        ParticleSystem p => "emission rate " + N(p.emissionRate),
        Skybox s => "skybox " + s.material?.name,
        Creditos_Move m => "y " + N(m.transform.position.y),
        _ => null,
    };

    static string Show(Color c) => "(" + N(c.r) + ", " + N(c.g) + ", " + N(c.b) + ")";

    static string N(float v) => v.ToString("0.##", CultureInfo.InvariantCulture);
}
