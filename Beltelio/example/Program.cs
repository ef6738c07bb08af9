// The example does the engine's part: it builds the scene's objects (Scene.cs), runs frames and feeds
// the player's touches from a play script read on standard input (see sample.play).
using System;
using System.Linq;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

public static class Program
{
    private static Vector2 _pointer;
    private static bool _moved;

    public static void Main()
    {
        var input = Scene.Build();
        string line;
        while ((line = Console.ReadLine()) != null)
        {
            var words = line.Split(new[] { ' ' }, StringSplitOptions.RemoveEmptyEntries);
            if (words.Length == 0 || words[0].StartsWith("#")) continue;
            Console.WriteLine("> " + line);
            switch (words[0])
            {
                case "frames": PlayerLoop.RunFrames(int.Parse(words[1])); break;
                case "press": Pointer(input, Point(words), true); EventSystem.current.PointerDown(input, _pointer); _moved = false; PlayerLoop.RunFrame(); break;
                case "drag": Drag(input, Point(words), words.Length > 3 ? int.Parse(words[3]) : 1); break;
                case "release": Pointer(input, Point(words), false); EventSystem.current.PointerUp(input, _pointer, !_moved); PlayerLoop.RunFrame(); break;
                case "click": Click(words[1]); break;
                case "key": Input.PressKey(Enum.Parse<KeyCode>(char.IsDigit(words[1][0]) ? "Alpha" + words[1] : words[1], true)); PlayerLoop.RunFrame(); break;
                case "pause": PlayerLoop.Broadcast("OnApplicationPause", true); break;
                case "resume": PlayerLoop.Broadcast("OnApplicationPause", false); break;
                case "screen": PrintScreen(); break;
                default: Console.WriteLine("unknown command: " + line); break;
            }
        }
    }

    private static Vector2 Point(string[] words) => new Vector2(float.Parse(words[1]), float.Parse(words[2]));

    private static void Pointer(GameObject input, Vector2 position, bool pressed)
    {
        _pointer = position;
        Input.SetPointer(position, pressed);
    }

    /// <summary>Moves the pressed pointer to the point in even steps, one frame each.</summary>
    private static void Drag(GameObject input, Vector2 to, int steps)
    {
        var from = _pointer;
        for (int i = 1; i <= steps; i++)
        {
            var previous = _pointer;
            Pointer(input, Vector2.Lerp(from, to, (float)i / steps), true);
            EventSystem.current.Drag(input, _pointer, _pointer - previous);
            _moved = true;
            PlayerLoop.RunFrame();
        }
    }

    private static void Click(string name)
    {
        var target = GameObject.Find(name);
        if (target == null)
        {
            Console.WriteLine("no active object named " + name);
            return;
        }
        EventSystem.current.Click(target, _pointer);
        PlayerLoop.RunFrame();
    }

    /// <summary>Each active Text: its path and its text.</summary>
    private static void PrintScreen()
    {
        foreach (var text in UnityEngine.Object.FindObjectsOfType<Text>().Where(t => t.isActiveAndEnabled))
        {
            Console.WriteLine($"  {Path(text.transform)}: {text.text}");
        }
    }

    private static string Path(Transform t) => t.parent == null ? t.name : Path(t.parent) + "/" + t.name;
}
