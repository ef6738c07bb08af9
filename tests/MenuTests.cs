/*
 * Drives the level UI's menus through the frame loop and checks three things: the user skill
 * window, its skill list, and the reward skill window with its preview. Start swaps the shared
 * MasterData skill and reward tables for a three-skill set before any frame runs. The explicit
 * Dispose puts the saved tables back, so every test here except the preview one sees the same
 * small data. Clicks and pointer events go through the current EventSystem, and each assertion is
 * made after enough frames for the UI to settle.
 */
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;
using Xunit;

public class MenuTests : EngineTest, System.IDisposable
{
    /// <summary>
    /// Captured when the test object is built, before Start overwrites the static tables, so
    /// Dispose can restore them for later tests.
    /// </summary>
    private readonly List<SkillMaster> _skills = MasterData.skills;
    private readonly List<string> _rewards = MasterData.rewards;

    /// <summary>
    /// The English name is the name plus "!", which is the text the skill list shows; a max of 5
    /// makes each reward step 20%.
    /// </summary>
    private static SkillMaster Skill(string name, int maxRewardProgress = 5) =>
        new SkillMaster { skillName = name, englishSkillName = name + "!", maxRewardProgress = maxRewardProgress, rewardEnemySkill = "Fireball" };

    /// <summary>
    /// The tables are replaced after the scene is built but before the 60 frames run, so startup
    /// reads the three skills and the B-then-C reward order.
    /// </summary>
    private static Data Start()
    {
        Scene.Build();
        MasterData.skills = new List<SkillMaster> { Skill("A"), Skill("B"), Skill("C") };
        MasterData.rewards = new List<string> { "B", "C" };
        PlayerLoop.RunFrames(60);
        return MainManager.instance.data;
    }

    /// <summary>
    /// Restores the shared tables first, then runs the harness's own Dispose.
    /// </summary>
    void System.IDisposable.Dispose()
    {
        MasterData.skills = _skills;
        MasterData.rewards = _rewards;
        Dispose();
    }

    [Fact]
    public void AClickLastsOneFrameAndTheUserSkillWindowOpensToRest()
    {
        var data = Start();
        var window = data.level.ui.userSkill;

        Click("Canvas/LevelUi/UserSkillButton");
        PlayerLoop.RunFrames(30);
        Assert.True(window.root.gameObject.activeSelf);
        Assert.Equal(Vector3.zero, window.root.localPosition);

        var close = window.closeButton;
        EventSystem.current.PointerDown(close.gameObject, Vector2.zero);
        PlayerLoop.RunFrame();
        // The just-pressed flag lasts only the frame of the press; the held flag stays.
        Assert.False(close.justPointerDown);
        Assert.True(close.pointerDown);
        Assert.True(window.root.gameObject.activeSelf);

        EventSystem.current.PointerUp(close.gameObject, Vector2.zero, true);
        // The release sets the click flags itself, before any frame runs, and the window stays
        // open until the next frame handles them.
        Assert.True(close.justClicked && close.justPointerUp);
        PlayerLoop.RunFrame();
        Assert.False(close.justClicked || close.justPointerUp || close.pointerDown);
        Assert.False(window.root.gameObject.activeSelf);
    }

    [Fact]
    public void TheUserSkillListShowsOnlyTheUsersSkillsInTableOrder()
    {
        var data = Start();
        data.user.skillNames = new List<string> { "C", "A", "B" };
        Click("Canvas/LevelUi/UserSkillButton");
        // The second click reopens the list with a name set that holds "X", which has no table
        // entry, and drops "B".
        data.user.skillNames = new List<string> { "C", "X", "A" };
        Click("Canvas/LevelUi/UserSkillButton");

        var items = data.level.ui.userSkill.items;
        Assert.Equal(new[] { "A!", "C!" }, items.Where(a => a.gameObject.activeSelf).Select(a => a.GetComponentInChildren<Text>().text));
        // The three items made for the first list are kept; the unused one is only hidden.
        Assert.Equal(3, items.Count);
    }

    [Fact]
    public void TheRewardProgressRisesByOneClearOfItsMaxAndAFullOneGivesTheSkill()
    {
        var data = Start();
        var reward = data.level.ui.rewardSkill;
        const string bar = "Canvas/LevelUi/ProgressRoot";
        const string window = "Canvas/LevelUi/RewardSkill/Root";

        // Progress 2 plus this clear gives 3 of the max of 5, which the bar shows as 60%.
        data.user.rewardProgress = 2;
        reward.ClearLevel(data);
        PlayerLoop.RunFrames(120);
        Assert.Equal(Vector3.zero, GameObject.Find(window).transform.localPosition);
        Assert.Equal("60%", Text(bar + "/Ratio"));
        Assert.Equal(240f, GameObject.Find(bar + "/Bg/Fg").GetComponent<RectTransform>().sizeDelta.x, 3);
        // The get button appears only when the progress is full.
        Assert.False(GameObject.Find(window + "/GetButton/Root").activeSelf);
        // With no rewarded ad ready, GET NOW (AD) counts no ad and gives nothing.
        Click(window + "/RewardButton");
        Assert.Contains("\"rewardedCount\":0", PlayerPrefs.GetString("Beltelio.HyperCasual.SystemService.SaveData"));
        Assert.True(GameObject.Find(window).activeSelf);
        Click(window + "/NextButton");
        Assert.False(GameObject.Find(window).activeSelf);
        Assert.Equal(3, data.user.rewardProgress);

        // A full progress stays full until the skill is got.
        data.user.rewardProgress = 5;
        reward.ClearLevel(data);
        PlayerLoop.RunFrames(120);
        Assert.Equal("100%", Text(bar + "/Ratio"));
        Assert.Equal(5, data.user.rewardProgress);
        Click(window + "/GetButton");
        Assert.False(GameObject.Find(window).activeSelf);
        Assert.Equal(0, data.user.rewardProgress);
        Assert.Contains("B", data.user.skillNames);
        Assert.Equal(new[] { "B" }, data.user.rewardSkillNames);
        // B, the first reward, has been taken, so the next one is C.
        Assert.Equal("C", UiRewardSkill.NextRewardSkillName(data));
    }

    [Fact]
    public void TheSkillPreviewPlaysTheRewardSkillRoundAfterRound()
    {
        // Builds the scene without Start, so the preview uses the default tables.
        Scene.Build();
        PlayerLoop.RunFrames(60);
        var data = MainManager.instance.data;
        data.level.ui.rewardSkill.ClearLevel(data);
        var world = GameObject.Find("Canvas/LevelUi/RewardSkill/Root/Preview").transform.Find("World");

        // 0.5 s before the window opens, then the row's 1 s wait, the 0.4 s flight and its 0.25 s.
        int frames = 0;
        // The loop stops at the first killed enemy; if none dies, the 300-frame cap ends it with a
        // count of 301, which fails the range check. The four spans add up to 2.15 s, which the
        // range of 125 to 140 frames brackets.
        while (world.GetComponentsInChildren<Enemy>().Any(enemy => enemy.killed) == false && frames++ < 300)
        {
            PlayerLoop.RunFrame();
        }
        Assert.InRange(frames, 125, 140);
        var player = world.GetComponentInChildren<Player>();
        Assert.Equal(0f, player.transform.position.x, 1);
        Assert.True(player.GetComponent<Animator>().GetBool("Eruption"));
        Assert.Equal(0f, world.Find("Eruption(Clone)").position.x, 1);
        Assert.All(world.GetComponentsInChildren<Enemy>(), enemy => Assert.True(enemy.killed));
        // Five frames later the next round has begun: the player is back at -2 and two enemies are
        // alive again.
        PlayerLoop.RunFrames(5);
        Assert.Equal(-2f, player.transform.localPosition.x, 1);
        Assert.Equal(2, world.GetComponentsInChildren<Enemy>().Count(enemy => enemy.killed == false));
    }
}
