/*
 * Tests that user progress survives a restart and that growth buttons show and charge the right
 * costs. Restart simulates a program restart on the same save folder by clearing the loop,
 * reloading prefs, dropping the MainManager instance and rebuilding the scene. The tests then
 * write saves, read them back, and drive purchases through clicks and keys.
 */
using System.IO;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class ProgressTests : EngineTest
{

    private static T Button<T>(string name) where T : Component =>
        GameObject.Find("Canvas/LevelUi/Growth/" + name).GetComponent<T>();

    private static void Key(KeyCode key)
    {
        // The press is only read during a frame, so one frame is run right after it.
        Input.PressKey(key);
        PlayerLoop.RunFrame();
    }

    /// <summary>The program is stopped and started again on the same save folder; the save is
    /// read as it starts, the level screen is up after the frames.</summary>
    private static Data Restart(int frames = 60)
    {
        PlayerLoop.Clear();
        PlayerPrefs.Reload();
        // Without clearing the static instance, the rebuilt scene would keep the old MainManager
        // and its already-loaded data.
        typeof(MainManager).GetProperty("instance").SetValue(null, null);
        Scene.Build();
        PlayerLoop.RunFrames(frames);
        return MainManager.instance.data;
    }

    [Fact]
    public void SavedProgressComesBackAfterARestartAndAMissingFileGivesDefaults()
    {
        var data = Restart();
        Assert.Equal(0, data.user.coin);
        Assert.Equal(0, data.user.playerHpLevel);
        Assert.True(data.user.sound && data.user.vibration);

        data.user.coin = 150;
        data.user.level = 2;
        data.user.playerAttackLevel = 3;
        data.user.Save();
        Assert.True(File.Exists(Path.Combine(folder, "SaveData/UserData/user_data.txt")));

        // With zero frames the loaded values are checked before anything in the running level can
        // change them.
        data = Restart(0);
        Assert.Equal(150, data.user.coin);
        Assert.Equal(2, data.user.level);
        Assert.Equal(3, data.user.playerAttackLevel);
        PlayerLoop.RunFrames(60);
        Assert.Equal("3", Text("Canvas/LevelUi/Growth/AttackGrowthButton/Level"));
        Assert.Equal(2, data.user.abTests.Count);

        // After the save is deleted, Load falls back to defaults rather than failing.
        UserData.Delete();
        var fresh = UserData.Load();
        Assert.Equal(0, fresh.level);
        Assert.Equal(0, fresh.coin);
        Assert.Empty(fresh.skillNames);
    }

    [Fact]
    public void TheButtonShowsTheNextLevelsCostAndMaxAtTheTablesEnd()
    {
        var data = Restart();
        var hp = Button<LevelUiHpGrowthButton>("HpGrowthButton");

        data.user.playerHpLevel = 1;
        hp.Set(data);
        Assert.Equal(1, hp.NextLevelMaster.Level);
        Assert.Equal("1", hp.levelNumber.text);
        Assert.Equal("200", hp.coinText.text);
        Assert.True(hp.coinRoot.gameObject.activeSelf);

        // Past the last row the button shows MAX.
        data.user.playerHpLevel = MasterData.playerHps.Count - 1;
        hp.Set(data);
        Assert.Null(hp.NextLevelMaster);
        Assert.Equal("MAX", hp.levelNumber.text);
        Assert.Equal("MAX", hp.coinText.text);
    }

    [Fact]
    public void AGrowthSpendsItsCostOnlyWhenTheCoinsCoverIt()
    {
        var data = Restart();
        data.user.coin = 150;

        // A click on the button buys as its key does.
        Click("Canvas/LevelUi/Growth/AttackGrowthButton");
        // 150 coins minus the first attack step's 100 leaves 50.
        Assert.Equal(50, data.user.coin);
        Assert.Equal(1, data.user.playerAttackLevel);
        Assert.Equal(1, UserData.Load().playerAttackLevel);
        Assert.Equal("200", Text("Canvas/LevelUi/Growth/AttackGrowthButton/Coin/Cost"));

        // Too few coins: nothing is bought.
        Key(KeyCode.Alpha1);
        // The 50 coins left do not cover the next hp step, so neither the coins nor the hp level
        // change.
        Assert.Equal(50, data.user.coin);
        Assert.Equal(0, data.user.playerHpLevel);

        // The last step raises the hp the level starts with; then at MAX nothing is bought.
        data.user.coin = 100000;
        data.user.playerHpLevel = MasterData.playerHps.Last().level;
        Click("Canvas/LevelUi/RetryButton");
        var hp = data.level.player.hp;
        Key(KeyCode.Alpha1);
        Key(KeyCode.Alpha1);
        // Of the two presses, only the first is charged the last row's Coin, because the second
        // finds the button at MAX.
        Assert.Equal(100000 - MasterData.playerHps.Last().Coin, data.user.coin);
        Click("Canvas/LevelUi/RetryButton");
        Assert.True(data.level.player.hp > hp);
    }
}
