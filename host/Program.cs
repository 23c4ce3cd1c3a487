// The start program: plays the Unity host's part and no more. It registers the scenes, loads
// scene 0, runs frames and takes the commands below from standard input, one a line:
//   click X Y | drag X1 Y1 X2 Y2 | wait SECONDS | show | quit
// X, Y are screen pixels from the top-left. `dotnet run --project host -- SEED` repeats a deal.
using System;
using System.Globalization;
using System.IO;
using System.Linq;
using UnityEngine;

public static class Program
{
    /// <summary>Seconds of frames run after a click or a drag, so that the table settles.</summary>
    const float Settle = 0.3f;

    public static int Main(string[] args)
    {
        Start(args.Length > 0 ? int.Parse(args[0]) : Environment.TickCount);
        string line;
        while (!Engine.QuitRequested && (line = Console.ReadLine()) != null)
        {
            try { Run(line, Console.Out); }
            catch (Exception e) when (e is FormatException || e is IndexOutOfRangeException) { Console.WriteLine("? " + line); }
        }
        return 0;
    }

    /// <summary>A new run: the scene list registered, scene 0 loaded, one frame run.</summary>
    public static void Start(int seed)
    {
        Engine.Reset(seed);
        Scenes.Register();
        Engine.LoadScene(0);
        Engine.Frame();
    }

    public static void Run(string line, TextWriter output)
    {
        string[] w = line.Split(new[] { ' ', '\t' }, StringSplitOptions.RemoveEmptyEntries);
        if (w.Length == 0) return;
        float[] n = w.Skip(1).Select(s => float.Parse(s, CultureInfo.InvariantCulture)).ToArray();
        switch (w[0])
        {
            case "click": Click(n[0], n[1]); break;
            case "drag": Drag(n[0], n[1], n[2], n[3]); break;
            case "wait": Engine.RunSeconds(n[0]); break;
            case "show": Show(output); break;
            case "quit": Engine.QuitRequested = true; break;
            default: throw new FormatException();
        }
    }

    public static void Click(float x, float y)
    {
        Press(x, y);
        Engine.Frame();
        Release();
    }

    public static void Drag(float x1, float y1, float x2, float y2)
    {
        Press(x1, y1);
        const int steps = 8;
        for (int i = 1; i <= steps; i++)
        {
            Engine.MouseMove(x1 + (x2 - x1) * i / steps, Screen.height - (y1 + (y2 - y1) * i / steps));
            Engine.Frame();
        }
        Release();
    }

    static void Press(float x, float y)
    {
        Engine.MouseMove(x, Screen.height - y);
        Engine.MouseButton(true);
        Engine.Frame();
    }

    static void Release()
    {
        Engine.MouseButton(false);
        Engine.Frame();
        Engine.RunSeconds(Settle);
    }

    /// <summary>The scene, what the GUI drew last frame, and each active tagged object.</summary>
    public static void Show(TextWriter output)
    {
        output.WriteLine("scene " + Application.loadedLevelName);
        foreach (GuiDraw d in Engine.Drawn) output.WriteLine(d);
        Camera cam = Camera.main;
        foreach (GameObject g in Engine.Objects.Where(g => g.activeInHierarchy && g.tag != "Untagged" && g.tag != "MainCamera"))
        {
            string at = "";
            if (cam != null)
            {
                Vector3 p = cam.WorldToScreenPoint(g.transform.position);
                at = string.Format(CultureInfo.InvariantCulture, " at {0:0} {1:0}", p.x, Screen.height - p.y);
            }
            string col = g.collider == null ? "" : g.collider.enabled ? " collider on" : " collider off";
            output.WriteLine("object " + g.name + " " + g.tag + at + col);
        }
    }
}
