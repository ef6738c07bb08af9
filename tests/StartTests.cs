/*
 * Checks the game's first start and the ManualCoroutine runner. The first test listens to the log
 * while the scene starts, then checks the fade, the first level and the user properties line.
 * Steps is a small coroutine that logs its name, optionally yields a nested coroutine, waits one
 * step and logs again. The log it leaves shows the order in which ManualCoroutine and CoWait
 * advance nested steps.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using Xunit;

public class StartTests : EngineTest
{
    [Fact]
    public void TheGameStartsAndShowsTheFirstLevelNumber()
    {
        var logs = new List<string>();
        // The handler is added before the scene is built so startup logs are caught, and removed
        // before the asserts so a failure cannot leave it attached.
        Application.LogCallback callback = (text, stack, type) => logs.Add(text);
        Application.logMessageReceived += callback;
        Scene.Build();
        // The cover fades from opaque to clear in 0.5 s, then hides.
        PlayerLoop.RunFrames(16);
        var fade = GameObject.Find("Canvas/LevelUi/Fade");
        Assert.InRange(fade.GetComponent<UnityEngine.UI.Image>().color.a, 0.4f, 0.6f);
        PlayerLoop.RunFrames(44);
        Assert.False(fade.activeSelf);

        var data = MainManager.instance.data;
        Assert.Same(data.game.level, Object.FindObjectOfType<LevelManager>());
        Assert.Equal("Level001(Clone)", data.level.root.name);
        Assert.Equal("1", Text("Canvas/LevelUi/LevelNumber/Root/Text"));
        // The user properties carry the language's bit, 8 for English, in five digits.
        Application.logMessageReceived -= callback;
        Assert.Contains(logs, a => a.Contains("set_user_properties applications_version=00008,"));
    }

    private static IEnumerator Steps(List<string> log, string name, IEnumerator nested = null)
    {
        log.Add(name + "1");
        if (nested != null) yield return nested;
        yield return null;
        log.Add(name + "2");
    }

    [Fact]
    public void ManualCoroutineRunsNestedStepsFirstAndStopsOnRequest()
    {
        var log = new List<string>();
        var coroutine = new ManualCoroutine(Steps(log, "a", Steps(log, "b")));

        // The first step logs a1, enters the nested coroutine and stops at b's wait after b1.
        Assert.True(coroutine.MoveNext());
        Assert.Equal(new[] { "a1", "b1" }, log);
        Assert.True(coroutine.MoveNext());
        Assert.Equal(new[] { "a1", "b1", "b2" }, log);
        // The && asks for a second step only if the first reports more; a2 in the log shows both
        // ran and that the last one ended the coroutine.
        Assert.False(coroutine.MoveNext() && coroutine.MoveNext());
        Assert.Equal(new[] { "a1", "b1", "b2", "a2" }, log);

        coroutine.Run(Steps(log, "c"));
        // Stop drops the queued coroutine before it runs, so nothing more is logged.
        coroutine.Stop();
        Assert.False(coroutine.MoveNext());
        Assert.Equal(4, log.Count);
    }

    [Fact]
    public void CoWaitStepsAllSideBySideUntilEveryOneEnds()
    {
        var log = new List<string>();
        var wait = ManualCoroutine.CoWait(Steps(log, "a"), Steps(log, "b", Steps(log, "c")));
        int frames = 0;
        while (wait.MoveNext()) frames++;

        Assert.Equal(new[] { "a1", "b1", "c1", "a2", "c2", "b2" }, log);
        Assert.Equal(2, frames);
    }
}
