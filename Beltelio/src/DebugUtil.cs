/*
 * Builds one Debug.Log entry from a list of Vector3 or float values, one value per line, with the
 * optional message as the first line.
 */
using System.Collections.Generic;
using UnityEngine;

public class DebugUtil
{
    public static void Log(List<Vector3> value, string message = "")
    {
        string log = message;
        // An empty message adds no leading newline, so the first value opens the entry.
        if(log.Length > 0)
        {
            log += "\n"; 
        }
        foreach (var p in value)
        {
            log += $"{p}\n";
        }
        Debug.Log(log);
    }
    public static void Log(List<float> value, string message = "")
    {
        string log = message;
        if (log.Length > 0)
        {
            log += "\n";
        }
        foreach (var f in value)
        {
            log += $"{f}\n";
        }
        Debug.Log(log);
    }
}
