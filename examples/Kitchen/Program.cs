using System;
using System.Globalization;
using System.Linq;
using UnityEngine;

// The player's part: builds "Main" and feeds it the commands typed on standard input.
Engine.Register("Main", MainScene.Build);
Engine.Load("Main");
Console.WriteLine("Scene Main loaded. Commands: press X Y, move X Y, release, wait SECONDS, tap BUTTON [INDEX], show NAME");
for (string line; (line = Console.ReadLine()) != null;) Commands.Do(line);

public static class Commands
{
    static float Number(string text) => float.Parse(text, CultureInfo.InvariantCulture);

    /// <summary>Runs one command; a wrong one is reported and the run goes on.</summary>
    public static void Do(string line)
    {
        var words = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
        if (words.Length == 0) return;
        try
        {
            switch (words[0])
            {
                case "press": Engine.Press(Number(words[1]), Number(words[2])); break;
                case "move": Engine.Move(Number(words[1]), Number(words[2])); break;
                case "release": Engine.Release(); break;
                case "wait": Engine.RunSeconds(Number(words[1])); break;
                case "tap": Tap(words[1], words.Length > 2 ? int.Parse(words[2]) : 0); break;
                case "show": Show(words[1]); break;
                default: Console.WriteLine($"unknown command: {words[0]}"); break;
            }
        }
        catch (Exception e) when (e is IndexOutOfRangeException || e is FormatException)
        {
            Console.WriteLine($"wrong command: {line}");
        }
    }

    static void Tap(string name, int index)
    {
        if (!MainScene.Buttons.TryGetValue(name, out var find)) { Console.WriteLine($"no button: {name}"); return; }
        var (button, click) = find(index);
        if (button == null || !button.activeInHierarchy) Console.WriteLine($"not shown: {name} {index}");
        else Engine.Click(click);
    }

    static void Show(string name)
    {
        var go = Engine.Objects.FirstOrDefault(g => g.name == name);
        if (go == null) { Console.WriteLine($"no object: {name}"); return; }
        var renderer = go.GetComponent<SpriteRenderer>();
        var image = go.GetComponent<UnityEngine.UI.Image>();
        var flags = go.GetComponents<Behaviour>().Select(b => $", {b.GetType().Name} {(b.enabled ? "on" : "off")}");
        Console.WriteLine($"{name}: {(go.activeInHierarchy ? "active" : go.activeSelf ? "active, parent inactive" : "inactive")}, " +
            $"position {go.transform.position}, parent {go.transform.parent?.gameObject.name ?? "none"}, " +
            $"children {go.transform.childCount}, " +
            $"sprite {(renderer?.sprite ?? image?.sprite)?.name ?? "none"}" +
            (renderer != null ? $", colour {renderer.color}, renderer {(renderer.enabled ? "on" : "off")}" : "") +
            string.Concat(flags));
    }
}
