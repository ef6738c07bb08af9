using System;
using System.IO;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Each test starts from an empty scene with its own save folder.
/// </summary>
public abstract class EngineTest : IDisposable
{
    protected readonly string folder = Path.Combine(Path.GetTempPath(), "beltelio-tests", Guid.NewGuid().ToString("N"));

    protected EngineTest()
    {
        PlayerLoop.Clear();
        Directory.CreateDirectory(folder);
        Application.persistentDataPath = folder;
        PlayerPrefs.Reload();
        Time.timeScale = 1f;
        Time.fixedDeltaTime = 0.02f;
        // MainManager keeps the first instance it saw; a new scene starts without one.
        typeof(MainManager).GetProperty("instance").SetValue(null, null);
    }

    /// <summary>The text of the Text at this path.</summary>
    protected static string Text(string path) => GameObject.Find(path).GetComponent<Text>().text;

    /// <summary>A click on the GameObject at this path, read in the next frame.</summary>
    protected static void Click(string path)
    {
        EventSystem.current.Click(GameObject.Find(path), Vector2.zero);
        PlayerLoop.RunFrame();
    }

    public void Dispose()
    {
        PlayerLoop.Clear();
        Directory.Delete(folder, true);
    }
}
