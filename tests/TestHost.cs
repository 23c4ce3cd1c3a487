using System;
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Runs the start program as a person would: the scene list it registers, frames, and the same
/// click and drag commands, with the stored preferences in a file of the test's own.
/// </summary>
public static class TestHost
{
    /// <summary>A new run with empty preferences (and the given ones set), showing the logo.</summary>
    public static void Start(int seed = 1, params (string key, int value)[] prefs)
    {
        string file = Path.Combine(Path.GetTempPath(), "solitaire-test-prefs-" + Environment.ProcessId + ".txt");
        File.Delete(file);
        Environment.SetEnvironmentVariable("SOLITAIRE_PREFS", file);
        Program.Start(seed);
        foreach (var p in prefs) PlayerPrefs.SetInt(p.key, p.value);
    }

    /// <summary>From a new run to the menu.</summary>
    public static void ToMenu(int seed = 1, params (string key, int value)[] prefs)
    {
        Start(seed, prefs);
        Engine.RunSeconds(4.2f);
        Assert.Equal("menu", Application.loadedLevelName);
    }

    public static void Run(string command) { Program.Run(command, TextWriter.Null); }

    /// <summary>What `show` prints.</summary>
    public static string Show()
    {
        StringWriter w = new StringWriter();
        Program.Show(w);
        return w.ToString();
    }

    /// <summary>The GUI element drawn last frame under this style name, label text or texture name.</summary>
    public static GuiDraw Drawn(string name) { return Engine.Drawn.FirstOrDefault(d => d.Name == name); }

    /// <summary>Clicks the middle of the button drawn with this style.</summary>
    public static void Press(string style)
    {
        GuiDraw d = Drawn(style);
        Assert.True(d != null, "no button " + style + " in:\n" + Show());
        Program.Click(d.Rect.x + d.Rect.width / 2, d.Rect.y + d.Rect.height / 2);
    }

    public static GameObject Card(string name) { return Engine.Objects.First(g => g.name == name); }

    /// <summary>Where an object stands on the screen, in the start program's pixels from the top-left.</summary>
    public static Vector2 ScreenOf(GameObject g) { return ScreenOf(g.transform.position); }

    public static Vector2 ScreenOf(Vector3 world)
    {
        Vector3 p = Camera.main.WorldToScreenPoint(world);
        return new Vector2(p.x, Screen.height - p.y);
    }

    public static void ClickOn(GameObject g) { Vector2 p = ScreenOf(g); Program.Click(p.x, p.y); }

    public static void DragTo(GameObject g, Vector2 to) { Vector2 p = ScreenOf(g); Program.Drag(p.x, p.y, to.x, to.y); }

    public static void NoErrors() { Assert.True(Engine.Errors.Count == 0, string.Join("\n", Engine.Errors)); }
}
