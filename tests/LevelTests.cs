using UnityEngine;
using UnityEngine.EventSystems;
using Xunit;

public class LevelTests : EngineTest
{
    [Fact]
    public void AClearStartsTheNextLevelAndAFailStartsTheSameOneAgain()
    {
        Scene.Build();
        PlayerLoop.RunFrames(60);
        var data = MainManager.instance.data;
        var first = data.level.root;
        Assert.True(data.IsPlaying());

        // Damage is another part's job: the enemy's hp is set to nothing here.
        data.level.enemy.hp = 0f;
        PlayerLoop.RunFrames(2);
        Assert.True(data.level.cleared);
        Assert.Equal(1, data.user.level);
        Assert.True(data.level.ui.clearLevel.shown);
        // The banner holds for 1.3 seconds, then a tap takes it away and the next level starts.
        PlayerLoop.RunFrames(90);
        Assert.Same(first, data.level.root);
        Input.PressKey(KeyCode.Space);
        PlayerLoop.RunFrames(2);
        Assert.True(first == null);
        var second = data.level.root;
        Assert.Equal("Level002(Clone)", second.name);
        Assert.Equal(1, UserData.Load().level);
        Assert.Equal("2", GameObject.Find("Canvas/LevelUi/LevelNumber/Root/Text").GetComponent<UnityEngine.UI.Text>().text);

        data.level.player.hp = 0f;
        PlayerLoop.RunFrames(2);
        Assert.True(data.level.failed);
        Assert.True(data.level.ui.failLevel.shown);
        // The fail banner shows for 3.3 seconds, then the same level starts again.
        PlayerLoop.RunFrames(200);
        Assert.True(second == null);
        Assert.Equal("Level002(Clone)", data.level.root.name);
        Assert.Equal(1, data.user.level);
        Assert.True(data.IsPlaying());
        Assert.False(data.level.ui.failLevel.shown);

        // A retry asked for on the button starts the running level again at once.
        var third = data.level.root;
        EventSystem.current.Click(GameObject.Find("Canvas/LevelUi/RetryButton"), Vector2.zero);
        PlayerLoop.RunFrames(2);
        Assert.True(third == null);
        Assert.Equal("Level002(Clone)", data.level.root.name);
        Assert.False(data.level.retry);
    }

    [Fact]
    public void PastTheLastLevelTheListStartsOverAndCountsTheLoop()
    {
        Scene.Build();
        var data = MainManager.instance.data;
        data.user.level = 4;
        PlayerLoop.RunFrames(60);

        // Three levels in the list: the fifth is the second one again, in the second loop.
        Assert.Equal("Level002(Clone)", data.level.root.name);
        Assert.Equal(1, data.level.levelLoopCount);
        Assert.True(data.level.loop);
        Assert.Equal("Level001", data.game.level.GetLevelPrefab(6).name);
    }
}
