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
        // The reward window opens over the cleared level; the next level starts once it is closed.
        PlayerLoop.RunFrames(600);
        Assert.Same(first, data.level.root);
        EventSystem.current.Click(GameObject.Find("Canvas/LevelUi/RewardSkill/Root/NextButton"), Vector2.zero);
        PlayerLoop.RunFrames(2);
        Assert.True(first == null);
        var second = data.level.root;
        Assert.Equal("Level002(Clone)", second.name);
        Assert.Equal(1, UserData.Load().level);
        Assert.Equal("2", GameObject.Find("Canvas/LevelUi/LevelNumber/Root/Text").GetComponent<UnityEngine.UI.Text>().text);
        // The first level's skill buttons went with it.
        var skillUis = GameObject.Find("Canvas/PlayerSkillUis").transform;
        Assert.Equal(data.level.player.skillUis.Length, skillUis.childCount);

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
        Assert.Equal(data.level.player.skillUis.Length, skillUis.childCount);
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

    [Fact]
    public void TheStageItemsRunWithTheLevelAndTheWaterKeepsWhoFallsIn()
    {
        Scene.Build();
        PlayerLoop.RunFrames(60);
        var data = MainManager.instance.data;
        var car = data.level.stage.transform.Find("Car/Body");
        var wheel = car.Find("FrontWheel");
        var propeller = data.level.stage.transform.Find("Plane/Propeller");
        var start = car.position;
        var turn = propeller.localRotation;
        PlayerLoop.RunFrames(60);

        // At 6 units a second along its forward, each frame's move lands at the next physics step:
        // the 50 steps of a second take the body 5 units on, the wheels turning with it.
        Assert.True(car.position == start + car.forward * 5f);
        Assert.NotEqual(Quaternion.identity, wheel.localRotation);
        Assert.NotEqual(turn, propeller.localRotation);

        // The player steps past the ground's edge into the water, twice: it is kept once.
        var player = data.level.player;
        var water = data.level.stage.GetComponentInChildren<LevelStargeWater>();
        var kept = (System.Collections.Generic.List<Character>)typeof(LevelStargeWater)
            .GetField("characters", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance).GetValue(water);
        player.transform.position = new Vector3(15f, 0f, 0f);
        PlayerLoop.RunFrames(5);
        player.transform.position = new Vector3(-2f, 0f, 0f);
        PlayerLoop.RunFrames(5);
        player.transform.position = new Vector3(15f, 0f, 0f);
        PlayerLoop.RunFrames(5);
        Assert.Equal(new Character[] { player }, kept);
    }
}
