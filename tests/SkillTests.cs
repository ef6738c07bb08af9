/*
 * Tests skill input both end to end and in parts. Touch strokes fed through Input and the
 * EventSystem must play the matching skill and hit the enemy, and the first level shows a hint
 * until a skill is played. SkillInputString and SkillData must score point lists against direction
 * shapes. Stroke and Line build the input, and Shape builds a direction string with every input
 * weighted 1.
 */
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.EventSystems;
using Xunit;

public class SkillTests : EngineTest
{
    /// <summary>Presses, drags in steps (one frame each) and releases, as the example feeds a touch.</summary>
    private static void Stroke(GameObject input, params Vector2[] points)
    {
        // Each point sets the raw pointer state and sends the matching UI event, then runs one
        // frame so both are seen together.
        Input.SetPointer(points[0], true);
        EventSystem.current.PointerDown(input, points[0]);
        PlayerLoop.RunFrame();
        for (int i = 1; i < points.Length; i++)
        {
            Input.SetPointer(points[i], true);
            // Each drag carries its delta from the point before.
            EventSystem.current.Drag(input, points[i], points[i] - points[i - 1]);
            PlayerLoop.RunFrame();
        }
        var last = points[points.Length - 1];
        Input.SetPointer(last, false);
        // The release reports a click only for a one-point stroke, that is, a press with no drag.
        EventSystem.current.PointerUp(input, last, points.Length == 1);
        PlayerLoop.RunFrame();
    }

    /// <summary>
    /// Gives count evenly spaced points with both ends included, since the last index divides to
    /// exactly 1.
    /// </summary>
    private static List<Vector3> Line(Vector3 from, Vector3 to, int count) =>
        Enumerable.Range(0, count).Select(i => Vector3.Lerp(from, to, i / (count - 1f))).ToList();

    private static SkillInputString Shape(params InputDir[] directions) =>
        new SkillInputString(directions.Select(a => new SkillInput { direction = a, scoreModifier = 1f }).ToList());

    [Fact]
    public void AStrokeForwardPlaysTheFireballAndUpTheEruptionEachHittingWhereItTouches()
    {
        var input = Scene.Build();
        PlayerLoop.RunFrames(60);
        var data = MainManager.instance.data;
        var enemy = data.level.enemy;
        var hp = enemy.hp;
        var attack = MasterData.playerAttacks[0].value;

        // Nine points 50 px apart make a 400 px stroke straight to the right.
        Stroke(input, Enumerable.Range(0, 9).Select(i => new Vector2(300 + 50 * i, 700)).ToArray());
        PlayerLoop.RunFrames(30);

        Assert.Equal("Fireball", data.level.ui.skillName.GetComponentInChildren<UnityEngine.UI.Text>().text);
        var fireball = Object.FindObjectsOfType<Fireball>().Single();
        Assert.True(fireball.IsActive);
        Assert.True(fireball.transform.position.x > data.level.player.transform.position.x + 1f);
        // After 30 frames the fireball is out ahead of the player but has not hit yet.
        Assert.Equal(hp, enemy.hp);

        // It passes what is not its target and stops where it meets the enemy: its hit lands then
        // (the hit's physics damage follows).
        PlayerLoop.RunFrames(30);
        Assert.False(fireball.IsActive);
        Assert.InRange(fireball.transform.position.x, 0.5f, enemy.transform.position.x);
        // The hit takes the attack value, plus up to 1 more from the physics damage.
        Assert.InRange(enemy.hp, hp - attack - 1f, hp - attack);

        // The Eruption's pillar hits as it passes the enemy, long before the end of its run.
        hp = enemy.hp;
        // The same stroke straight up plays the Eruption.
        Stroke(input, Enumerable.Range(0, 9).Select(i => new Vector2(300, 700 + 50 * i)).ToArray());
        PlayerLoop.RunFrames(30);
        Assert.True(Object.FindObjectsOfType<Eruption>().Single().IsActive);
        Assert.InRange(enemy.hp, hp - attack - 1f, hp - attack);
    }

    [Fact]
    public void TheFirstLevelHintsTheFirstSkillUntilOneIsPlayedAndTheCursorFollowsThePointer()
    {
        var input = Scene.Build();
        PlayerLoop.RunFrames(60);
        var data = MainManager.instance.data;
        var hint = data.level.ui.tutorial;
        var cursor = GameObject.Find("Canvas/LevelUi/Cursor/Root");
        Assert.True(hint.gameObject.activeSelf);
        Assert.Equal("Fireball", hint.GetComponentInChildren<UnityEngine.UI.Text>().text);

        // A held pointer at x 500 puts the cursor there and shows its pressed state within one
        // frame.
        Input.SetPointer(new Vector2(500, 700), true);
        PlayerLoop.RunFrame();
        Assert.Equal(500f, cursor.transform.position.x);
        Assert.True(cursor.transform.Find("PointerDown").gameObject.activeSelf);
        Assert.False(cursor.transform.Find("PointerUp").gameObject.activeSelf);

        Stroke(input, Enumerable.Range(0, 9).Select(i => new Vector2(300 + 50 * i, 700)).ToArray());
        PlayerLoop.RunFrames(5);
        // Playing one skill ends the tutorial and hides the hint.
        Assert.False(data.level.tutorial);
        Assert.False(hint.gameObject.activeSelf);
        // A cleared level hides the cursor on the next frame.
        data.level.cleared = true;
        PlayerLoop.RunFrame();
        Assert.False(cursor.activeSelf);
    }

    [Fact]
    public void AMatchingShapeScoresAboveOneThatDoesNot()
    {
        var forward = Shape(InputDir.Fwd, InputDir.Fwd);
        // The slight rise of 0.1 over 3 units still scores above 0.9.
        var forwardStroke = Line(Vector3.zero, new Vector3(3f, 0.1f, 0f), 20);
        var upStroke = Line(Vector3.zero, new Vector3(0f, 3f, 0f), 20);
        var backStroke = Line(Vector3.zero, new Vector3(-3f, 0f, 0f), 20);

        Assert.True(forward.Score(forwardStroke) > 0.9f);
        Assert.True(forward.Score(forwardStroke) > forward.Score(upStroke));
        // A stroke straight back scores exactly 0 against a forward shape.
        Assert.Equal(0f, forward.Score(backStroke));
        // Down then forward: an L matches its own shape better than a straight line forward does.
        var slide = Shape(InputDir.Down, InputDir.Fwd);
        // Ten points down 2 units, then ten forward 2 units; the corner point appears twice.
        var lStroke = Line(Vector3.zero, Vector3.down * 2f, 10).Concat(Line(Vector3.down * 2f, new Vector3(2f, -2f, 0f), 10)).ToList();
        Assert.True(slide.Score(lStroke) > slide.Score(forwardStroke));
        Assert.True(slide.Score(lStroke) > forward.Score(lStroke));
    }

    [Fact]
    public void ASkillOfAnotherBoneScoresNothing()
    {
        var stroke = Line(Vector3.zero, new Vector3(3f, 0f, 0f), 20);
        // The skill has no master data and a single forward shape, and is bound to the right hand.
        var skill = new SkillData(null, new[] { Shape(InputDir.Fwd) }) { boneType = BoneType.RightHand };

        // A bone the skill does not use gives 0, which is also stored in score.
        Assert.Equal(0f, skill.Score(stroke, BoneType.LeftFoot));
        Assert.Equal(0f, skill.score);
        Assert.True(skill.Score(stroke, BoneType.RightHand) > 0.9f);
        // A two-hand binding accepts the right hand, and None accepts any bone.
        skill.boneType = BoneType.LeftHand_RightHand;
        Assert.True(skill.Score(stroke, BoneType.RightHand) > 0.9f);
        skill.boneType = BoneType.None;
        Assert.True(skill.Score(stroke, BoneType.Spine) > 0.9f);
    }

    [Fact]
    public void TooFewPointsScoreNothing()
    {
        var forward = Shape(InputDir.Fwd);

        Assert.Equal(0f, forward.Score(new List<Vector3> { Vector3.zero }));
        // One point short of MinInputCount scores 0, while exactly MinInputCount scores as a full
        // match.
        Assert.Equal(0f, forward.Score(Line(Vector3.zero, Vector3.right, SkillInputString.MinInputCount - 1)));
        Assert.True(forward.Score(Line(Vector3.zero, Vector3.right, SkillInputString.MinInputCount)) > 0.9f);
    }
}
