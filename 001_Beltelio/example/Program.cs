// The example does the engine's part: it builds the scene's objects, runs frames and feeds the
// player's touches from a play script read on standard input (see sample.play).
using System;
using UnityEngine;

public static class Program
{
    public static void Main()
    {
        string line;
        while ((line = Console.ReadLine()) != null)
        {
            var words = line.Split(new[] { ' ' }, StringSplitOptions.RemoveEmptyEntries);
            if (words.Length == 0 || words[0].StartsWith("#")) continue;
            switch (words[0])
            {
                case "frames": PlayerLoop.RunFrames(int.Parse(words[1])); break;
                default: Console.WriteLine("unknown command: " + line); break;
            }
        }
    }
}
