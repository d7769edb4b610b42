using System;
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Builds "Main" with the example's builder, from empty saved prefs, and plays it with the
/// example's commands. What is printed (sounds, clips, ads) is kept in Output.
/// </summary>
public abstract class Play : IDisposable
{
    protected readonly StringWriter Output = new StringWriter();
    readonly TextWriter console = Console.Out;

    protected Play()
    {
        Console.SetOut(Output);
        PlayerPrefs.DeleteAll();
        Engine.Register("Main", MainScene.Build);
        Engine.Load("Main");
    }

    public void Dispose() => Console.SetOut(console);

    protected static void Do(params string[] commands)
    {
        foreach (var line in string.Join("\n", commands).Split('\n')) Commands.Do(line);
    }

    protected static GameObject O(string name) => Engine.Objects.Last(g => g.name == name);
    protected static string Sprite(string name) => O(name).GetComponent<SpriteRenderer>().sprite?.name;
    protected static GameObject Item(string menu, int i) => O(menu).transform.GetChild(i).gameObject;

    protected const string Begin = "wait 0.3\ntap start\ntap egg 0\ntap egg 1";
    /// <summary>Dips onion piece i in the egg for some seconds, then drops it on the plate.</summary>
    protected static string Onion(int i, float seconds = 2.2f) => $"press -7 {3 - 2 * i}\nmove 0 0\nwait {seconds}\nmove 6 0\nrelease\nwait 0.6";
    protected static readonly string Step1 = Begin + "\n" + string.Join("\n", Enumerable.Range(0, 4).Select(i => Onion(i))) + "\nwait 3";
    protected static string Ingredient(int i) => $"press {(i < 3 ? -7 : 7)} {3 - 2 * (i % 3)}\nmove 0 -1\nwait 0.1\nrelease\nwait 0.6";
    /// <summary>Moves the held tool in or out of what it works on; the next frame counts it.</summary>
    protected static string Strokes(string inside, string outside, int count) =>
        string.Concat(Enumerable.Range(0, count).Select(i => $"move {(i % 2 == 0 ? inside : outside)}\nwait 0.02\n")).TrimEnd();
    protected static readonly string Ingredients = string.Join("\n", Enumerable.Range(0, 6).Select(Ingredient));
    protected static readonly string Step2 = Ingredients + "\npress 4 2\n" + Strokes("0 -1.5", "2 -1.5", 22) + "\nrelease\nwait 3";
    protected static readonly string Step3 = "press 4 0\n" + Strokes("0 0", "4 0", 102) + "\nrelease\nwait 3.4";
    protected static readonly string ToStep4 = Step1 + "\n" + Step2 + "\n" + Step3;
    protected const string FryByButton = "press 0 -2.5\nrelease\nwait 7.2";
}
